/*
 * Drives the list-and-print side of the invoice list form. Filter controls refill the invoice
 * grid, and print buttons turn the rows ticked in column 0 of dataGridView1 into report runs. The
 * print methods that build their own report share one sequence: collect the ticked, visible rows,
 * clear the rpt_invoice staging data with Delete_rpt_invoice(0), and write the selection back.
 * They then either send the report straight to the printer or open rptViewerCustomer, depending on
 * chkPrintPreview, and finally clear every tick and chkSelectAll. Each non-empty method catches
 * any exception, builds one message from the form name, method name, exception message and source,
 * shows it and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ClassLibrary1;
using ABM6_Account;
using ABM6_Invoice;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using System.Reflection;
using ABM6_Challan;
using System.Net.Mail;
namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceInventory : Form
    {
        /// <summary>
        /// Re-runs the grid query with the filters currently set. The same refill is also triggered
        /// by picking an account in alstFilter, by Enter on the form, and by cmbSales while
        /// FilterFlag is "T".
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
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
        /// Rebuilds CmbUser from Program.lstUser. The "User" entry with id 0 is added first, so the
        /// combo has a selectable entry even when lstUser is empty. Each real user follows, with
        /// its user name as text and its id as value.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", (long)0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Sets the displayed text to the placeholder entry. Items[0] is guaranteed to
                // exist because it was added just above.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Switching filter kind drops the account chosen in alstFilter. alstFilter_ShowList loads
        /// a different account group for each kind, so an id picked under the old kind would not
        /// belong to the new list.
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
        /// Configures the alstFilter popup before it opens: position relative to gbWork, company
        /// object, size, settings section name and account group.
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
                // GrpNo follows cmbFilter's text, and only "Customer" and "Haste" are mapped. Any
                // other text leaves GrpNo at whatever value it already held.
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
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

        /// <summary>
        /// Picking an account in alstFilter refreshes the grid immediately, so the filter takes
        /// effect without pressing the filter button.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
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

        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Passes the print work to Read_InvoiceData_ToPrintNew in "Packing Slip" mode. It then
        /// unticks chkSelectAll and clears the tick on every row, the last row included, so the
        /// next print starts with nothing selected.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int iRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Same flow as the packing slip button, but "Challan" is the mode passed to
        /// Read_InvoiceData_ToPrintNew.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int iRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Sets column 0 of every row except the last to 1 or 0, following chkSelectAll. The loops
        /// stop at Rows.Count - 1, and btnUpdateLRNo likewise refuses to act on the last row. With
        /// 5 rows, rows 0 to 3 change and row 4 keeps its value.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int iRow = dataGridView1.Rows.Count;
                    for (int iChk = 0; iChk < iRow - 1; iChk++)
                    {
                        dataGridView1[0, iChk].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int iRow = dataGridView1.Rows.Count;
                    for (int iChk = 0; iChk < iRow - 1; iChk++)
                    {
                        dataGridView1[0, iChk].Value = 0;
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
        /// Opens the LR number editor for exactly one invoice and then updates the grid for it.
        /// Program.oGlobal.CurrentRowFlag decides where the invoice comes from: with "T" the ticked
        /// rows decide, otherwise the grid's current row does.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                int iSelRecord = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Tick mode passes iSelRecord and GvId by reference to Get_Selected_Invoices.
                    // Any count other than exactly one is rejected below.
                    Get_Selected_Invoices(ref iSelRecord, ref GvId);
                    if (iSelRecord > 1 || iSelRecord == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // On rejection, all ticks are cleared and the current cell is reset on the
                        // current row, so the user reselects from scratch.
                        for (int iRow = 0; iRow < dataGridView1.Rows.Count; iRow++)
                        {
                            dataGridView1[0, iRow].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // Current-row mode returns when there is no current row or the current row is
                    // the last one. Otherwise it reads the invoice id from column 2 and keeps the
                    // row index in intRow for the grid update below.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // The editor is shown modally, so the grid update below runs only after it closes.
                // It opens in edit mode with the invoice id as ItemId.
                frmUpdateLRNo frm = new frmUpdateLRNo();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.ItemId = Convert.ToInt64(GvId.ToString());
                frm.ShowDialog();

                // The grid is updated through Update_Fill_GridView with the same id and row index
                // that were used for the editor. All ticks are then cleared.
                Update_Fill_GridView(GvId, intRow);
                chkSelectAll.Checked = false;
                for (int iRow = 0; iRow < dataGridView1.Rows.Count; iRow++)
                {
                    dataGridView1[0, iRow].Value = 0;
                }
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
                // Enter (character 13) is turned into a Tab keystroke, which moves focus to the
                // next control.
                if (e.KeyChar == (char)13)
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
        /// Any key pressed in txtTransport opens the transport picker instead of typing into the
        /// box. The picker's items are rebuilt from keyword group 12 on every press, with each
        /// keyword's value as text and its group number as id.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strText = txtTransport.Text.ToString();
                AmisysItem item;
                frmList frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                // Only letter keys A to Z (key values 65 to 90) seed the picker's search text.
                // Pressing K passes "K", while a digit or Enter opens the picker with no seed
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    lstItem.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, (long)lstkeyword[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = lstItem;
                frm.X_Axis = gbWork.Location.X + 425;
                frm.Y_Axis = gbWork.Location.Y - 5;
                frm.W_Width = 300;
                frm.H_Height = 350;
                // Tells the picker whether Enter opened it, as opposed to a letter or another key.
                if (e.KeyCode == Keys.Enter) frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;
                frm.ShowDialog();

                // After the modal picker closes, the chosen item's text replaces the box content
                // and Tab moves focus on. Only the text is kept; the item's id is not stored on
                // the form here.
                item = frm.SelItem;
                txtTransport.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmListInvoiceInventory_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter reaching the form's KeyPress handler refreshes the grid, giving the
                // keyboard an alternative to the filter button.
                if (e.KeyChar == (char)13)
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

                // Delegates to Read_InvoiceData_ToPrint in "InvoiceList" mode, then clears all
                // ticks and chkSelectAll.
                Read_InvoiceData_ToPrint("InvoiceList");
                int iRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Prints InvoiceListNew.rpt for the ticked invoices using the id string returned by
        /// Get_Selected_Invoices. Unlike Print_InvoiceList, it clears the staging data only after a
        /// non-empty selection is confirmed. The staging rows are written by
        /// Insert_Data_In_RptInvoice rather than built from grid cells.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int iRow = dataGridView1.Rows.Count;
                String strReportName = "";
                List<Int64> lstId = new List<Int64>();
                DataGridViewRow dRow = new DataGridViewRow();
                // Reading CurrentRow.Index needs a current row. With none, the exception goes to
                // the catch block before anything is printed.
                dRow = dataGridView1.CurrentRow;
                intRow = dRow.Index;
                iRow = 0;
                string Ids = "";
                int selcnt = 0;
                Ids = Get_Selected_Invoices(ref selcnt);

                if (!(selcnt > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Clearing before inserting means the report sees only this selection.
                iRow = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                iRow = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Ids);

                rptViewerCustomer frmViewer = new rptViewerCustomer();
                frmViewer.ReportName = "InvoiceListNew.rpt";
                strReportName = "InvoiceListNew.rpt";
                frmViewer.ReportPath = Program.oGlobal.RptPath;
                frmViewer.ParameterFieldCount = 3;
                string[] AParam = new string[10];
                AParam[0] = Program.oGlobal.MacId.ToString();
                // Without preview, the report goes straight to the printer with only AParam[0],
                // the machine id, filled in. With preview, the same id goes into the viewer's
                // first item and the viewer opens non-modally, so the ticks below are cleared
                // while it is still on screen.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, AParam);
                }
                else if (chkPrintPreview.Checked)
                {
                    frmViewer.item[0] = Program.oGlobal.MacId.ToString();
                    frmViewer.Show();
                }
                iRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Prints InvoiceListNew.rpt from staging rows built directly from grid cells, so the
        /// report carries the grid's values for each ticked, visible row. There are three steps:
        /// clear the staging table, measure whether the selection spans more than one column-33
        /// value, then build one rpt_invoice per selected row and insert the whole list in one
        /// call.
        /// </summary>
        public void Print_InvoiceList()
        {
            try
            {
                int iRow = dataGridView1.Rows.Count;
                String strReportName = "";
                List<Int64> lstId = new List<Int64>();
                List<ABM6_Quote.Defination.rpt_invoice> rptInvs = new List<ABM6_Quote.Defination.rpt_invoice>();
                int selcnt = 0;

                // The staging data is cleared before the selection is checked, so printing with
                // nothing ticked still empties it.
                iRow = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // First pass: tmpInvoiceNo1 keeps the first non-zero column-33 value seen and is
                // never replaced afterwards. Flag counts later rows whose value differs from it.
                // Values 5, 5, 7, 8 keep 5 and end with Flag 2, while 5, 5 leaves Flag at 0. A
                // leading 0 is not counted: 0 then 5 makes 5 the reference.
                int Flag = 0;
                long tmpInvoiceNo = 0;
                long tmpInvoiceNo1 = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                            {
                                if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                                {
                                    {
                                        // Column 33 must hold a whole number here. Text that
                                        // Int64.Parse rejects sends control to the catch block
                                        // before any new rows are inserted. The second pass copies
                                        // this same column into Remarks1.
                                        tmpInvoiceNo = Int64.Parse(dataGridView1[33, i].Value.ToString());
                                        if (tmpInvoiceNo1 != tmpInvoiceNo)
                                        {

                                            if (tmpInvoiceNo1 > 0)
                                            {
                                                Flag = Flag + 1;
                                            }
                                        }
                                        if (tmpInvoiceNo1 == 0)
                                        {
                                            tmpInvoiceNo1 = tmpInvoiceNo;
                                        }


                                    }

                                }
                            }
                        }
                    }
                }



                // Second pass: every ticked, visible row becomes one rpt_invoice stamped with this
                // machine's MacId, type "I" and the current user. Empty cells are skipped, so
                // those fields keep the defaults of a new rpt_invoice.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            selcnt = selcnt + 1;
                            ABM6_Quote.Defination.rpt_invoice rptInv = new ABM6_Quote.Defination.rpt_invoice();
                            if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                            {
                                rptInv.Id__IM_Id = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            }
                            rptInv.MacId__IM_MacId = Program.oGlobal.MacId;
                            rptInv.Type__IM_Type = "I";
                            rptInv.UserId__IM_UserId = Program.UserId;
                            // RecordId is the last five digits of the invoice id, so 1234567 gives
                            // "34567" and then 34567. An id shorter than five digits, including 0
                            // when column 2 is empty, makes Substring throw. The catch block then
                            // reports it and nothing is inserted.
                            string temp = rptInv.Id__IM_Id.ToString();
                            temp = temp.Substring(temp.Length - 5);
                            rptInv.RecordId__IM_RecId = Int32.Parse(temp.ToString());
                            if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString() != "")
                            {
                                rptInv.InvoiceNumber__IM_InvoiceNo = dataGridView1[3, i].Value.ToString();
                            }
                            if (dataGridView1[4, i].Value != null && dataGridView1[4, i].Value.ToString() != "")
                            {
                                // Date cells are turned into text and parsed back with
                                // Convert.ToDateTime, which uses the current culture's date
                                // format.
                                rptInv.Date__IM_Date = Convert.ToDateTime(dataGridView1[4, i].Value.ToString());
                            }
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "")
                            {
                                // A column-5 value of "reference" is not copied into LRNo; any
                                // other non-empty value is.
                                if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                                {
                                    rptInv.LRNo__IM_LRNo = dataGridView1[5, i].Value.ToString();
                                }
                            }
                            if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                            {
                                rptInv.LRDate__IM_LRDate = Convert.ToDateTime(dataGridView1[6, i].Value.ToString());
                            }
                            if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                            {
                                rptInv.CustomerId__IM_CustId = int.Parse(dataGridView1[7, i].Value.ToString());
                            }
                            if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                            {
                                rptInv.CustomerName__IM_CustName = dataGridView1[8, i].Value.ToString();
                            }
                            if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                            {
                                rptInv.City__IM_City = dataGridView1[9, i].Value.ToString();
                            }

                            // Column 10 is not read; the mapping resumes at column 11.
                            if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                            {
                                rptInv.AgentName__IM_AgentName = dataGridView1[11, i].Value.ToString();
                            }
                            if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                            {
                                rptInv.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dataGridView1[12, i].Value.ToString());
                            }
                            if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                            {
                                rptInv.HasteName__IM_HasteName = dataGridView1[13, i].Value.ToString();
                            }
                            if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                            {
                                rptInv.ChallanNo__IM_ChallanNo = dataGridView1[14, i].Value.ToString();
                            }
                            if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                            {
                                rptInv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dataGridView1[15, i].Value.ToString());
                            }
                            if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                            {
                                rptInv.TransportName__IM_Transport = dataGridView1[16, i].Value.ToString();
                            }
                            if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                            {
                                rptInv.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                            }
                            if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                            {
                                rptInv.CashCredit__IM_CashCredit = dataGridView1[18, i].Value.ToString();
                            }
                            if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                            {
                                rptInv.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                            }
                            if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                            {
                                rptInv.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                            }
                            if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                            {
                                rptInv.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                            }
                            if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                            {
                                rptInv.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                            }
                            if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                            {
                                rptInv.ReceivedAmount = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                            }
                            if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                            {
                                rptInv.PendingAmount = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            }
                            if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                            {
                                rptInv.BaleNo__IM_BaleNo = dataGridView1[30, i].Value.ToString();
                            }
                            if (dataGridView1[31, i].Value != null && dataGridView1[31, i].Value.ToString() != "")
                            {
                                rptInv.SalesAccName__IM_SalesAccName = dataGridView1[31, i].Value.ToString();
                            }
                            if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != "")
                            {
                                rptInv.DeliveryAt__IM_DeliveryAt = dataGridView1[32, i].Value.ToString();
                            }
                            if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                            {
                                rptInv.Remarks1__IM_Remarks1 = dataGridView1[33, i].Value.ToString();
                            }
                            if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                            {
                                rptInv.Remarks2__IM_Remarks2 = dataGridView1[34, i].Value.ToString();
                            }
                            if (dataGridView1[35, i].Value != null && dataGridView1[35, i].Value.ToString() != "")
                            {
                                rptInv.RcvdChallan__IM_RcvdChallan = dataGridView1[35, i].Value.ToString();
                            }
                            if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                            {
                                rptInv.PymtDays__IM_PymtDays = int.Parse(dataGridView1[36, i].Value.ToString());
                            }


                            // With OptWithAddress, a selection spanning more than one column-33
                            // value (Flag above 0) gets Extra1 "N" and Visible 'Y'. A single-value
                            // selection gets Extra1 "Y" and Visible 'N'. With optWithoutAdd both
                            // flags are "N"; if neither option is checked, both keep their
                            // defaults.
                            if (OptWithAddress.Checked)
                            {
                                if (Flag > 0)
                                {
                                    rptInv.Extra1__IT_Extra1 = "N";
                                    rptInv.Visible__IM_Visible = 'Y';
                                }
                                else
                                {
                                    rptInv.Extra1__IT_Extra1 = "Y";
                                    rptInv.Visible__IM_Visible = 'N';
                                }
                            }
                            else if (optWithoutAdd.Checked)
                            {
                                rptInv.Extra1__IT_Extra1 = "N";
                                rptInv.Visible__IM_Visible = 'N';
                            }

                            rptInvs.Add(rptInv);
                        }
                    }
                }


                // selcnt counts every ticked, visible row from the second pass, so the warning
                // appears only when the pass found none.
                if (!(selcnt > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The whole list is written in a single call into the staging table that was
                // cleared at the start.
                Program.ObjInvoiceDL.inset_data_into_rpt_invoice(rptInvs);

                rptViewerCustomer frmViewer = new rptViewerCustomer();
                frmViewer.ReportName = "InvoiceListNew.rpt";
                strReportName = "InvoiceListNew.rpt";
                frmViewer.ReportPath = Program.oGlobal.RptPath;
                // The array has ten slots and the printer call is given a count of 3, but only
                // AParam[0], the machine id, is set.
                frmViewer.ParameterFieldCount = 3;
                string[] AParam = new string[10];
                AParam[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, AParam);
                }
                else if (chkPrintPreview.Checked)
                {
                    frmViewer.item[0] = Program.oGlobal.MacId.ToString();
                    frmViewer.Show();
                }
                iRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Prints InvoiceList.rpt when cmbPrintList reads "Cust Due List", and
        /// CustWiseInvoiceList.rpt otherwise. It builds its own id list instead of calling
        /// Get_Selected_Invoices, which lets it skip rows whose column-1 cell is painted
        /// LightYellow.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int iRow = dataGridView1.Rows.Count;
                String strReportName = "";
                List<Int64> lstId = new List<Int64>();
                DataGridViewRow dRow = new DataGridViewRow();
                dRow = dataGridView1.CurrentRow;
                intRow = dRow.Index;

                iRow = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string Ids = "";
                int selcnt = 0;
                // Ids collects each qualifying id followed by a comma: ids 101 and 205 give
                // "101,205,", which is trimmed below to "101,205". A row qualifies only if it is
                // ticked, not LightYellow in column 1, and visible.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long invId = 0;
                        // Colours are compared by their ToString text, so only a BackColor set to
                        // the named LightYellow colour matches. An ARGB colour with the same
                        // components formats differently and is not skipped.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                invId = Int64.Parse(dataGridView1[2, i].Value.ToString());
                                Ids = Ids + invId.ToString() + ",";
                                selcnt = selcnt + 1;
                            }
                        }
                    }
                }
                // With no ids, the insert is skipped and the selection warning below returns,
                // leaving the staging data empty.
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                    iRow = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Ids);
                }
                else
                {
                    Ids = "";
                }
                if (!(selcnt > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                rptViewerCustomer frmViewer = new rptViewerCustomer();
                if (cmbPrintList.Text == "Cust Due List")
                {
                    frmViewer.ReportName = "InvoiceList.rpt";
                    strReportName = "InvoiceList.rpt";
                }
                else
                {
                    frmViewer.ReportName = "CustWiseInvoiceList.rpt";
                    strReportName = "CustWiseInvoiceList.rpt";
                }
                frmViewer.ReportPath = Program.oGlobal.RptPath;
                frmViewer.ParameterFieldCount = 3;
                string[] AParam = new string[10];
                AParam[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, AParam);
                }
                else if (chkPrintPreview.Checked)
                {
                    frmViewer.item[0] = Program.oGlobal.MacId.ToString();
                    frmViewer.Show();
                }
                iRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Prints SalesRegister.rpt for the ticked invoices. The selection is checked before the
        /// staging data is cleared. Insert_Data_In_RptInvoice then fills the staging data from the
        /// id string returned by Get_Selected_Invoices, and the same print-or-preview path as the
        /// other list reports follows.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int iRow = dataGridView1.Rows.Count;
                String strReportName = "";
                String fPath = "";
                List<Int64> lstId = new List<Int64>();
                DataGridViewRow dRow = new DataGridViewRow();
                dRow = dataGridView1.CurrentRow;
                intRow = dRow.Index;
                string Ids = "";
                int selcnt = 0;
                Ids = Get_Selected_Invoices(ref selcnt);

                if (!(selcnt > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                iRow = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                strReportName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";
                iRow = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Ids);

                rptViewerCustomer frmViewer = new rptViewerCustomer();
                frmViewer.ReportName = "SalesRegister.rpt";
                fPath = "SalesRegister.rpt";
                frmViewer.ReportPath = Program.oGlobal.RptPath;
                frmViewer.ParameterFieldCount = 3;

                string[] AParam = new string[10];
                AParam[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(fPath, Program.oGlobal.RptPath, 3, AParam);
                }
                else if (chkPrintPreview.Checked)
                {
                    frmViewer.item[0] = Program.oGlobal.MacId.ToString();
                    frmViewer.Show();
                }
                iRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is requeried only while FilterFlag is "T"; any other value leaves the
                // grid as it is when the sales combo changes.
                if (FilterFlag == "T")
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


    }
}
