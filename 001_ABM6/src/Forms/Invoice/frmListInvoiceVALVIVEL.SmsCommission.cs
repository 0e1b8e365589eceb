/*
 * Event handlers and helpers for an invoice list grid. They send customer and agent SMS messages,
 * mark a challan as received, set or generate agent commission, print invoice and agent reports,
 * and rebuild the date filter. Rows are picked by the checkbox in column 0, and column 2 holds the
 * invoice id that is passed to Program.ObjInvoiceDL. The handlers share the form fields intRow,
 * GvId, LogMessage and FilterFlag. Each report print clears the report table with
 * Delete_rpt_invoice(0) before inserting rows, and only then opens or prints the report. Every
 * handler catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    partial class frmListInvoiceVALVIVEL
    {
        /// <summary>
        /// Opens frmsms modally and reads four arrays from it. Item and SMSDescription drive the
        /// customer messages, and ItemA and SMSAgentDescriptionAgent drive the agent messages.
        /// Index ii reads each kind array and its text array together, so a text array shorter than
        /// its kind array throws IndexOutOfRangeException, which is caught below. When a send
        /// method returns true, the whole click ends, and any later entries, including all agent
        /// entries, are not processed.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                // If the grid has no current row, CurrentRow is null and row.Index throws
                // NullReferenceException, which the catch block below reports.
                row = this.dataGridView1.CurrentRow;
                intRow = row.Index;
                // Without an invoice id in column 2 of the current row, nothing is sent.
                if (dataGridView1[2, intRow].Value == null)
                {
                    return;
                }

                string[] strToAddr, strMsgBody, strToItem, SMSDesc;
                Boolean flagout = false;

                frmsms frm = new frmsms();
                // ShowDialog blocks until frmsms closes, so its properties are read only after the
                // user has finished in the dialog.
                frm.ShowDialog();
                strToAddr = frm.Item;
                strToItem = frm.ItemA;
                SMSDesc = frm.SMSDescription;
                strMsgBody = frm.SMSAgentDescriptionAgent;
                // The arrays may be null or empty, and the null and length checks then skip that
                // group of messages.
                if (strToAddr != null && strToAddr.Length > 0)
                {
                    for (int ii = 0; ii < strToAddr.Length; ii++)
                    {
                        // The kind must match "L.R." or "Due" exactly. Any other entry is skipped
                        // without a message.
                        if (strToAddr[ii] == "L.R.")
                        {
                            flagout = sendSMS_LRNo(SMSDesc[ii]);
                            // A true result means the sender met no selection, a missing mobile
                            // number or an exception and has already shown a message, so
                            // processing stops here.
                            if (flagout) { return; }
                        }
                        else
                        {
                            if (strToAddr[ii] == "Due")
                            {
                                flagout = sendSMS_Due(SMSDesc[ii]);
                                if (flagout) { return; }
                            }
                        }
                    }
                }

                // The agent entries are handled after all customer entries, in the same way,
                // through the _Agent senders.
                if (strToItem != null && strToItem.Length > 0)
                {
                    for (int ii = 0; ii < strToItem.Length; ii++)
                    {
                        if (strToItem[ii] == "L.R.")
                        {
                            flagout = sendSMS_LRNo_Agent(strMsgBody[ii]);
                            if (flagout) { return; }
                        }
                        else
                        {
                            if (strToItem[ii] == "Due")
                            {
                                flagout = sendSMS_Due_Agent(strMsgBody[ii]);
                                if (flagout) { return; }
                            }
                        }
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

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void cmbsendSMS_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The grid is reloaded only while FilterFlag is "T". With any other value, changing the
        /// combo has no effect.
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Marks one challan as received, using one of two ways of picking the row. When
        /// CurrentRowFlag is "T", exactly one checked row is required, and Get_Selected_Invoices
        /// fills SelCnt and GvId. Otherwise the current row supplies both intRow and GvId. The note
        /// in column 35 of row intRow is then saved, and only that row is refreshed.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int SelCnt = 0;
                int i;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelCnt, ref GvId);
                    // Both zero and several checked rows are rejected. Every checkbox is then
                    // cleared, so the user starts the selection again.
                    if ((SelCnt > 1) || (SelCnt == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (i = 0; i < dataGridView1.Rows.Count; i++) { dataGridView1[0, i].Value = 0; }
                        // Focus and CurrentCell are set on column 0 of the current row. With no
                        // current row this throws, and the catch block below reports it.
                        dataGridView1.Focus(); dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    // The last row, at index Rows.Count - 1, is excluded, as in the selection
                    // loops of this form that stop before it, and picking it returns without any
                    // update.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        // Int64.Parse throws if column 2 is empty or not numeric, and the update
                        // is then skipped through the catch block.
                        intRow = dataGridView1.CurrentRow.Index; GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else { return; }
                }
                // If column 35 holds null, ToString throws before anything is saved.
                string RCVDNOTE = dataGridView1[35, intRow].Value.ToString();
                
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RCVDNOTE);
                MessageBox.Show("Record Update Successfully");
                // Only row intRow is refreshed with GvId, instead of the whole grid being
                // reloaded.
                Update_Fill_GridView(GvId, intRow);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Limits the invoice number box to digits, backspace (char 8) and a single '-'. The '-'
        /// key is accepted only while the text has none yet. For example, with "12" typed a '-' is
        /// accepted, but with "12-3" a second '-' is rejected.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if (((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else { e.Handled = false; }
                }
                else
                {
                    if (((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && (e.KeyChar != '-')))
                    {
                        e.Handled = true;
                    }
                    else { e.Handled = false; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the percentage typed in txtAgnetCommPer to every selected invoice. An empty text
        /// or exactly "0" is refused, but a text such as "0.0" passes this check. After the Yes
        /// answer, the value is saved through Update_AgentComm, and column 12 of the grid is
        /// changed in place rather than reloaded. The box is then reset to "0".
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;
                // This assignment sets the shared intRow and throws if there is no current row.
                // That exception ends the click before any check runs.
                intRow = row.Index;
                if ((txtAgnetCommPer.Text.Length == 0) || (txtAgnetCommPer.Text == "0"))
                {
                    MessageBox.Show("Add to Per First."); txtAgnetCommPer.Focus(); return;
                }
                string strChallanId = "";
                int cnt = 0;
                // Get_Selected_Invoices returns the selected ids as a string and puts their number
                // in cnt, and that string is passed unchanged to Update_AgentComm.
                strChallanId = Get_Selected_Invoices(ref cnt);
                if (cnt <= 0) { MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
                DialogResult result = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        double topper; topper = 0;
                        topper = Convert.ToDouble(txtAgnetCommPer.Text.ToString());

                        Program.ObjInvoiceDL.Update_AgentComm(strChallanId,topper);

                        MessageBox.Show("Update Record Saved Successfully .");
                        // The loop stops before the last row and skips checked rows that are
                        // hidden, so only visible checked rows show the new value.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // The column receives the text as typed, for example "2.50",
                                    // not the parsed double.
                                    dataGridView1[12, i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // Resetting to "0" makes the check above refuse the next click until a new
                        // percentage is typed.
                        txtAgnetCommPer.Text = "0";

                        break;
                    case System.Windows.Forms.DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && (e.KeyChar != '.')))
                {
                    e.Handled = true;
                }
                else { e.Handled = false; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens commission generation for the checked paid invoices of one agent. An agent must be
        /// chosen in alstagent (SelId not 0). Get_Selected_PaidInvoices returns the ids, puts the
        /// count in cnt and sets flagnotpaid when an unpaid row is checked. Any unpaid row blocks
        /// the whole action, even when paid rows are also checked.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;
                intRow = row.Index;
               
                if (alstagent.SelId == 0)
                { MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstagent.Focus();
                return;}
              
                string strChallanId = "";
                int cnt = 0;
                bool flagnotpaid = false;
                strChallanId = Get_Selected_PaidInvoices (ref cnt,ref flagnotpaid);
                
                
                if (cnt <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
                }
                if (flagnotpaid == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
               }

                DialogResult result = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);


                switch (result)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        // UpdateAFlag is set to "F" before frmAgentcommNew opens.
                        UpdateAFlag = "F";
                        frmAgentcommNew frm = new frmAgentcommNew();
                        frm.DirectFlag = "T";
                        frm.strChallanId = strChallanId;
                        frm.AgentId = alstagent.SelId;
                        frm.MdiParent = this.MdiParent;
                        // The form opens as a non-modal MDI child of this form's parent, so this
                        // method returns at once and does not wait for the commission to be
                        // generated.
                        frm.Show();
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        break;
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
        /// All three radio buttons reload the grid through FillGV_ByRadioButton, which reads the
        /// current radio state.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints or previews InvoiceListDetail.rpt for the checked invoices. The report table is
        /// cleared with Delete_rpt_invoice(0), and then Insert_Data_In_RptInvoice_Details is filled
        /// from the selected id string. MacId is the first report parameter. After printing,
        /// select-all and every row checkbox are cleared. If the grid has no current row, row.Index
        /// throws before anything is printed.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int cnt = dataGridView1.Rows.Count;
                String SelectionFormula = "";
                List<Int64> SelectedID = new List<Int64>();
                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;
                intRow = row.Index;

                string strChallanId = "";
                int cnt1 = 0;
                strChallanId = Get_Selected_Invoices(ref cnt1);
                if (cnt1 <= 0) { MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

                int FinalResult1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                FinalResult1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strChallanId);



                ABM_6.Reports.Master.rptViewerCustomer ReportDialog = new Reports.Master.rptViewerCustomer();
               
                    ReportDialog.ReportName = "InvoiceListDetail.rpt";
                    // SelectionFormula holds the report file name and is the first argument of the
                    // direct print call below.
                    SelectionFormula = "InvoiceListDetail.rpt";

                ReportDialog.ReportPath = Program.oGlobal.RptPath;
                ReportDialog.ParameterFieldCount = 3;
              
                // Only Parameter[0] is filled. The count of 3 is passed alongside the ten-slot
                // array.
                string[] Parameter = new string[10];
                Parameter[0] = Program.oGlobal.MacId.ToString();
                // An unchecked preview box sends the report straight to the printer, and a checked
                // one opens the viewer with MacId as its first item.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(SelectionFormula, Program.oGlobal.RptPath, 3, Parameter);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    ReportDialog.item[0] = Program.oGlobal.MacId.ToString();
                    ReportDialog.Show();
                }

                // This loop covers every row, including the last, so all checkmarks are cleared
                // after the print.
                int cnt2 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int ii = 0; ii < cnt2; ii++)
                {
                    dataGridView1[0, ii].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtSerch_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// "type what you looking" is the placeholder text, and it is never searched for. An empty
        /// box is not the placeholder, so Serch and Calculate_BillTotal still run with empty text
        /// before the placeholder is put back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    // The grid and the text box are both passed by ref to
                    // Weldano.AmiGridView.Serch. The bill total is recalculated right after, so it
                    // reflects the searched rows.
                    Weldano.AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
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
        /// Makes the grid editable only while the current cell is in column 0 and not on the last
        /// row, so that only the selection checkbox can be edited. With 10 rows, cell (0,4) is
        /// editable, while cells (0,9) and (3,4) are read-only. The current cell is read from the
        /// grid, not from the event arguments.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int cnt = dataGridView1.Rows.Count;
                int a = cell.ColumnIndex;
                int d = cell.RowIndex;
                if (((a == 0) && (d != cnt - 1)))
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The grid is reloaded only while FilterFlag is "T", as in cmbyesno_SelectedIndexChanged.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows AgentWiseOutstanding.rpt for the checked, visible rows, always as a preview and
        /// never as a direct print. The ids from column 2 are joined with commas, and the trailing
        /// comma is removed. For example, ids 5 and 9 give "5,9," and then "5,9". The report table
        /// is cleared, then filled by Insert_AgentOutsatnding_In_RptInvoiceNew with an empty second
        /// argument.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                String SelectedTrans = "";
                string st = "";
                string alldata = "";
                int cnt1 = 0;
                // The loop stops before the last row, and hidden rows are skipped even when
                // checked.
                for (cnt1 = 0; cnt1 < dataGridView1.Rows.Count - 1; cnt1++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, cnt1].Value) == true)
                    {
                        if (dataGridView1.Rows[cnt1].Visible == true)
                        {
                            // A null id in column 2 makes ToString throw, and the catch block
                            // below reports it.
                            st = dataGridView1[2, cnt1].Value.ToString(); string abbc = st + ","; alldata = alldata + abbc;
                        }
                    }
                }
                if (alldata.Length > 0) { SelectedTrans = alldata.Remove(alldata.Length - 1, 1); }
                else { MessageBox.Show("Please Select Any Invoice"); return; }
                int FinalResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                FinalResult = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(SelectedTrans, "");
                ABM_6.Reports.Master.rptViewerCustomer ReportDialog = new Reports.Master.rptViewerCustomer();
                ReportDialog.ReportName = "AgentWiseOutstanding.rpt";
                ReportDialog.ReportPath = Program.oGlobal.RptPath;
                ReportDialog.ParameterFieldCount = 3;
                ReportDialog.item[0] = Program.oGlobal.MacId.ToString();
                ReportDialog.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the same comma-joined id list as Print_AgentWiseOutstanding. It then chooses the
        /// data and the report from cmbPrintList. "AgentWise CustList" passes "C" and opens
        /// AgentCustSummary.rpt. Any other text passes "" and opens AgentSummary.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                String SelectedTrans = "";
                string st = "";
                string alldata = "";
                int cnt1 = 0;

                for (cnt1 = 0; cnt1 < dataGridView1.Rows.Count - 1; cnt1++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, cnt1].Value) == true)
                    {
                        if (dataGridView1.Rows[cnt1].Visible == true)
                        {
                            st = dataGridView1[2, cnt1].Value.ToString(); string abbc = st + ","; alldata = alldata + abbc;
                        }
                    }
                }
                if (alldata.Length > 0) { SelectedTrans = alldata.Remove(alldata.Length - 1, 1); }
                else { MessageBox.Show("Please Select Any Invoice"); return; }
                int FinalResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbPrintList.Text == "AgentWise CustList")
                { FinalResult = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(SelectedTrans, "C"); }
                else
                { FinalResult = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(SelectedTrans, ""); }

               

                ABM_6.Reports.Master.rptViewerCustomer ReportDialog = new Reports.Master.rptViewerCustomer();
                // The same combo text is tested a second time, so the report chosen here always
                // matches the data inserted above.
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    ReportDialog.ReportName = "AgentCustSummary.rpt";
                }
                    else
                { ReportDialog.ReportName = "AgentSummary.rpt"; }

                ReportDialog.ReportPath = Program.oGlobal.RptPath;
                ReportDialog.ParameterFieldCount = 3;
                ReportDialog.item[0] = Program.oGlobal.MacId.ToString();
                ReportDialog.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the period filter and reloads the grid. When checked, the filter shows all
        /// months. When unchecked, the period comes from the SalesInvoiceList section of the
        /// company INI file: "M" means today in month mode, and anything else, with "D" as the
        /// default, means date mode from PeriodDays ago up to now. If the INI value is not numeric,
        /// int.Parse throws and the grid is not reloaded.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                    amPeriod.Month = "-------All-------";
                }
                else
                {
                    string Invperiod = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "D");
                    int PeriodDays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));
                    if (Invperiod == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        // The last assignment to Period decides the mode, so this branch ends in
                        // MONTHWISE with both dates set to now.
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        // yy holds the month and xx the year, and both are joined into the
                        // from-date string below.
                        string yy = DateTime.Now.Month.ToString();
                        string xx = DateTime.Now.Year.ToString();
                        int zz = DateTime.Now.Day;
                        string a;
                        // Day 20 with PeriodDays 7 gives day 13 of this month. Day 5 gives day 01.
                        // The string is day/month/year and is parsed in that order for any culture.
                        if (zz > PeriodDays) { a = (zz - PeriodDays) + "/" + yy + "/" + xx; }
                        else { a = ("01" + "/" + yy + "/" + xx); }
                        amPeriod.FromDate = DateTime.ParseExact(a, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = (DateTime.Now);
                    }
                }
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
        /// Returns the period control's dates through dtF and dtT. When chkshowLastyer is checked
        /// and the INI Common Year value is not 1, both dates are replaced by a financial year. The
        /// start year is the first four characters of Year1, starting on 04-01. The end year is
        /// characters 5 to 8 of Program.CurrentYear, ending on 03-31. There is no try block here,
        /// so parse or Substring failures reach the caller.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked == true)
            {
                int solar = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (solar == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;

                }
                else
                {
                    string FromYear = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string ToYear = Program.CurrentYear;

                    FromYear = FromYear.Substring(0, 4);
                    // Substring(5, 4) takes the four characters after index 4. For a value laid
                    // out as two four-digit years with a separator at index 4, this is the second
                    // year.
                    ToYear = ToYear.Substring(5, 4);
                    // The text is built as year-month-day, which Convert.ToDateTime reads in that
                    // order.
                    dtF = Convert.ToDateTime(FromYear + "-04-01");
                    dtT = Convert.ToDateTime(ToYear + "-03-31");
                }
            }
        }

        /// <summary>
        /// Sends one L.R. message per invoice checked in column 0. This loop, unlike the print
        /// loops, includes hidden rows and the last row. A return of true tells the caller to stop:
        /// there was no selection, a customer had no mobile number, or an exception occurred. A
        /// return of false means every message was sent. Messages sent before a customer with no
        /// mobile number is reached are not undone.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool REtValue = false;
                int cnt = dataGridView1.Rows.Count;
                string strInvoiceId = "";
                int cntRec = 0;
                long SUBID;
                for (int ii = 0; ii < cnt; ii++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {
                        SUBID = 0; SUBID = Int64.Parse(dataGridView1[2, ii].Value.ToString());
                        strInvoiceId = strInvoiceId + SUBID.ToString() + ",";
                        cntRec++;
                    }
                }

                if (cntRec > 0)
                {
                    // The trailing comma is removed. For example, "5,9," becomes "5,9".
                    strInvoiceId = strInvoiceId.Substring(0, strInvoiceId.Length - 1);
                }
                else
                {
                    strInvoiceId = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strInvoiceId != "")
                {
                    // ReadAll_SelectedCustomerNum fills AccountList through ref and returns the
                    // invoices. Both lists are read with the same index i, so account i must
                    // belong to invoice i.
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccountList, strInvoiceId);

                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        // The template is copied for each invoice, so placeholders are expanded
                        // again from the original SMSDesc each time.
                        string message0 = SMSDesc;
                        string message1 = "";
                       
                        string transno1 = "";
                        // The mobile number is CtMob1 of the account. A null or empty value leaves
                        // transno1 empty.
                        if (AccountList[i].AccDetails.CtMob1__AD_CtMob1 != null && AccountList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "") { transno1 = AccountList[i].AccDetails.CtMob1__AD_CtMob1.ToString(); }

                        if (transno1 == "")
                        {
                            MessageBox.Show("Enter Customer Number First"); REtValue = true; return true;
                        }
                        else
                        {
                            Boolean getitem = true;
                            int rcnt = 0;
                            do
                            {
                                string getcmpname = "";
                                int indpos = message0.IndexOf("@");
                                if (indpos < 0) indpos = message0.Length;
                                getcmpname = message0.Substring(0, indpos);
                                message1 = message1 + getcmpname;
                                message0 = message0.Substring(indpos);
                                int indspace = message0.IndexOf(" ");
                                // A token is recognised only when a space follows it. Without one,
                                // the remainder is either exactly "@Cmpname.", which is replaced
                                // by " ~ " and the company name, or is copied as it stands.
                                if (indspace > 0)
                                {
                                    getcmpname = message0.Substring(0, indspace);
                                    if (getcmpname == "@trana")
                                    { message1 = message1 + lstInvoice[i].TransportName__IM_Transport.ToString() + " "; message0 = message0.Substring(indspace); }
                                    else
                                    if (getcmpname == "@L.R.No.")
                                    { message1 = message1 + lstInvoice[i].LRNo__IM_LRNo.ToString() + ". "; message0 = message0.Substring(indspace); }
                                    else
                                    if (getcmpname == "@LRDate.")
                                    { message1 = message1 + lstInvoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". "; message0 = message0.Substring(indspace); }
                                    else
                                    { message1 = message1 + getcmpname; message0 = message0.Substring(indspace); }

                                    // After a token the remainder begins with the space that
                                    // followed it, so the company marker is matched here with its
                                    // leading space.
                                    if (message0 == " @Cmpname.") { message0 = "";  message1 = message1 + " ~ " +  Program.CmpName.ToString(); }
                                    
                                }
                                else { if (message0 == "@Cmpname.") { message0 = "";  message1 = message1 + " ~ " +Program.CmpName.ToString(); } else { message1 = message1 + message0; message0 = ""; } }
                                // The loop repeats while any "@" is left in the remaining
                                // template. Text after the last placeholder is appended after the
                                // loop.
                                getitem = message0.Contains("@");
                                rcnt++;
                            } while (getitem == true);
                            message1 = message1 + message0;
                            // The expanded text goes to the account's mobile number, with the
                            // invoice number as the third argument.
                            Send_Message(message1, transno1, lstInvoice[i].InvNo__IM_InvNo.ToString());
                        }
                    }
                }
                return REtValue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                bool REtValue = false;
                int cnt = dataGridView1.Rows.Count;
                string strInvoiceId = "";
                int cntRec = 0;
                long SUBID;
                for (int ii = 0; ii < cnt; ii++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {
                        SUBID = 0; SUBID = Int64.Parse(dataGridView1[2, ii].Value.ToString());
                        strInvoiceId = strInvoiceId + SUBID.ToString() + ",";
                        cntRec++;
                    }
                }

                if (cntRec > 0)
                {
                    strInvoiceId = strInvoiceId.Substring(0, strInvoiceId.Length - 1);
                }
                else
                {
                    strInvoiceId = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }


                List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strInvoiceId != "")
                {
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccountList, strInvoiceId);
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        string message0 = SMSDesc;
                        string message00 = SMSDesc;
                        string message1 = "";
                        string transno1 = "";
                        if (AccountList[i].AccDetails.CtMob1__AD_CtMob1 != null && AccountList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "") { transno1 = AccountList[i].AccDetails.CtMob1__AD_CtMob1.ToString(); }

                        if (transno1 == "")
                        {
                            MessageBox.Show("Enter Customer Number First"); REtValue = true; return true;
                        }
                        else
                        {
                            Boolean getitem = true;
                            int rcnt = 0;
                            do
                            {
                                string getcmpname = "";
                                int indpos = message00.IndexOf("@");
                                if (indpos < 0) indpos = message00.Length;
                                getcmpname = message00.Substring(0, indpos);
                                message1 = message1 + getcmpname;
                                message00 = message00.Substring(indpos);
                                int indspace = message00.IndexOf(" ");
                                if (indspace > 0)
                                {
                                    getcmpname = message00.Substring(0, indspace);
                                    if (getcmpname == "@Invno")
                                    { message1 = message1 + lstInvoice[i].Prefix__IM_Prefix + "-" + lstInvoice[i].InvNo__IM_InvNo.ToString() + " "; message00 = message00.Substring(indspace); }
                                    else
                                    if (getcmpname == "@Invdate")
                                    { message1 = message1 + lstInvoice[i].Date__IM_Date.ToString("dd-MM-yy"); message00 = message00.Substring(indspace); }
                                    else
                                    if (getcmpname == "@invamt")
                                    { message1 = message1 + lstInvoice[i].BillAmt__IM_BillAmt.ToString() + " "; message00 = message00.Substring(indspace); }
                                    else
                                    { message1 = message1 + getcmpname; message00 = message00.Substring(indspace); }

                                    // After a token the remainder starts with a space, so
                                    // "@Cmpname." is usually reached on the next pass. That pass
                                    // first copies the leading space and then matches the marker
                                    // in the else branch below, where it is replaced by " ~ " and
                                    // the company name.
                                    if (message00 == "@Cmpname.") { message00 = ""; message1 = message1 + " ~ " + Program.CmpName.ToString(); }

                                    
                                }
                                else { if (message00 == "@Cmpname.") { message00 = ""; message1 = message1 + " ~ " +  Program.CmpName.ToString(); } else { message1 = message1 + message00; message00 = ""; } }
                                getitem = message00.Contains("@");
                                rcnt++;
                            } while (getitem == true);
                            message1 = message1 + message00;
                            // One message is sent per invoice, to that customer's CtMob1 number,
                            // with the invoice number as the third argument.
                            Send_Message(message1, transno1, lstInvoice[i].InvNo__IM_InvNo.ToString());
                        }
                    }
                }
                return REtValue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
    }
}
