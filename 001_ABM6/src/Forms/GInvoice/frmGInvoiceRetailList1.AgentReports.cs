/*
 * Handles the invoice list's agent and challan actions: marking a challan received, setting agent
 * commission percentages on ticked rows, opening agent commission generation, and printing
 * invoice-detail, agent-outstanding and agent-summary reports. Most actions read the tick in grid
 * column 0, skip hidden rows, and collect the IM_Id of each ticked row, either through the
 * Get_Selected_* helpers or by joining them into a comma-separated string. The older print paths
 * empty the report work table with Delete_rpt_invoice(0), insert the chosen IDs through
 * ObjInvoiceDL, and open rptViewerCustomer keyed by Program.oGlobal.MacId. The "New" paths instead
 * pass the ID string as a report parameter to rptViewer. Rows whose column 1 back color is
 * LightYellow are handled apart as reference rows, and search, filter and radio-button handlers
 * rebuild the grid through the form's fill methods. Every handler with a try block shows and logs
 * any exception in the same message format.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRetailList1 : Form
    {
        #region ......GEMERATE INVOICE......
        /// <summary>
        /// Passes one invoice's IM_RcvdChallan cell text, with its IM_Id, to
        /// Update_challan_RcvdFlag and then reloads the grid. When Program.oGlobal.CurrentRowFlag
        /// is "T" the invoice comes from the ticked rows and exactly one must be ticked; otherwise
        /// it is the grid's current row, and the last grid row is ignored.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int intCkhSelected = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // This overload counts ticked rows into intCkhSelected and writes an ID into
                    // the GvId form field by reference.
                    Get_Selected_Invoices(ref intCkhSelected, ref GvId);
                    #region....Check Select ORDER ID....
                    // Zero ticks and several ticks both fail: for example two ticks give
                    // intCkhSelected 2, so every tick is cleared and nothing is updated.
                    if (intCkhSelected > 1 || intCkhSelected == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information",
                             MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Puts the cursor back on column 0 of the current row so the user can tick
                        // again; if CurrentRow is null here, the exception goes to the catch
                        // block.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                    #endregion
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last row is excluded, matching dataGridView1_CellEnter, which keeps that
                    // row read-only; choosing it returns without any update. The index goes into
                    // the intRow field so the flag below is read from the same row.
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else { return; }
                }
                // intRow is a form field, and in check-box mode this handler does not assign it.
                // The cell text is passed unchanged, not toggled, so any change of state is left
                // to Update_challan_RcvdFlag.
                String Flag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, Flag);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                // Clearing GvId to 0 keeps this invoice's ID from staying in the shared field
                // after the grid reload.
                GvId = 0;
            }//Try
            catch (Exception ex)
            {
                // Builds text such as "Err ~ <form name> ~  btnRCVD_Click()  :   <message> Source
                // : <source>", shows it, then writes the same text to the exception log; the
                // handlers below repeat this pattern with their own method name.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//Catch
        }
        #endregion

        #region ....TEXTBOX EVENTS....
        #region ....txtInvoiceNoChek_KeyPress....
        /// <summary>
        /// Lets through only digits (codes 48 to 57), backspace (8) and a single hyphen; setting
        /// e.Handled to true drops the key. For example, typing 1, 2, -, 5 gives "12-5", and a
        /// second '-' is then rejected because the text already contains one.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender,KeyPressEventArgs e)
        {
            try
            {
                if(txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    // Before any hyphen exists, '-' is accepted at the caret position, so it may
                    // land at the start, middle or end of the number.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }//Try
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//catch
        }//TxtInvoiceNo_KeyPress
        /// <summary>
        /// Sets the tooltip text on every hover; SetToolTip on the same control replaces the text
        /// it held before.
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }//try
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//catch
        }// BtnUpAComm_MouseHover
        /// <summary>
        /// After a Yes confirmation, sends the percentage in txtAgnetCommPer for every ticked
        /// invoice to Update_AgentComm. It then copies the same text into the IM_AgentCommPer cells
        /// of the ticked visible rows, so the grid shows the new value without a reload.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                // With no current row, CurrentRow is null and reading Index throws, which ends the
                // handler through its catch block.
                intRow = currentRow.Index;
                // Only an empty box is rejected; "0", the value left after a successful update,
                // passes and sets a zero percentage.
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string strInvIds = "";
                int intCkhSelected = 0;
                // This overload returns the ticked rows' IDs as one string and counts them into
                // intCkhSelected; the string goes unchanged to Update_AgentComm.
                strInvIds = Get_Selected_Invoices(ref intCkhSelected);
                if (intCkhSelected > 0)
                {
                    switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case (DialogResult.Yes):
                            #region..Update Comm Per..
                            double dblAgentCommPer = 0;
                            dblAgentCommPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                            Program.ObjInvoiceDL.Update_AgentComm(strInvIds, dblAgentCommPer);
                            MessageBox.Show("Update Record Saved Successfully .");
                            // The loop stops before the last grid row and skips hidden rows, so
                            // only ticked rows that are on screen get the new value.
                            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                            {
                                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                                {
                                    if (dataGridView1.Rows[i].Visible)
                                    {
                                        dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                    }
                                }
                            }
                            // Reset only after the grid cells are written, because they copy the
                            // text first.
                            txtAgnetCommPer.Text = "0";
                            break;
                        #endregion
                        case DialogResult.No:
                            break;
                    }// switch(MessageBox.Show(
                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message",
                         MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }// if(intCkhSelected>0)
            }//Try
            catch (Exception ex)
            {
                // Also reached when Update_AgentComm throws; in that case no grid cell has been
                // changed yet.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//catch
        }// BtnUpAComm_Click
        #endregion
        #region..txtAgnetCommPer_KeyPress..
        /// <summary>
        /// Allows digits, backspace and '.', with no limit on how many dots are typed; malformed
        /// text is caught later by the conversion in BtnUpAComm_Click.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }//Try
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//catch
        }//txtAgnetCommPer_KeyPress
        #endregion
        private void label11_Click(object sender, EventArgs e)
        {

        }
        #endregion


        /// <summary>
        /// Needs an agent chosen in alstagent (SelId 0 means none) and at least one ticked record.
        /// It refuses when Get_Selected_PaidInvoices sets Flag, showing the "only Paid records"
        /// message, and on Yes opens frmAgentcommNew with the selected challan IDs and the agent
        /// ID.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                intRow = currentRow.Index;
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message",
                         MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstagent.Focus();
                    return;
                }
                string strChallanIds = "";
                int intCkhSelected = 0;
                bool Flag = false;
                // Returns the IDs as one string, counts ticked rows into intCkhSelected, and sets
                // Flag by reference.
                strChallanIds = Get_Selected_PaidInvoices(ref intCkhSelected, ref Flag);
                int lenofchar = strChallanIds.Length;
                if (intCkhSelected > 0)
                {
                    if (Flag)
                    {
                        MessageBox.Show("Please select only Paid records", "Message",
                             MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    }
                    switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case (DialogResult.Yes):
                            // UpdateAFlag is a form field set to "F" before the commission form
                            // opens. That form is shown modeless, so this handler returns right
                            // after Show.
                            UpdateAFlag = "F";
                            // The new form shares this form's MDI parent. DirectFlag "T",
                            // strChallanId and AgentId are set by the object initializer before
                            // Show runs.
                            new ABM_6.Forms.Invoice.frmAgentcommNew
                            {
                                DirectFlag = "T",
                                strChallanId = strChallanIds,
                                AgentId = alstagent.SelId,
                                MdiParent = MdiParent
                            }.Show();
                            break;
                        case DialogResult.No:
                            break;
                    }// switch(MessageBox.Show(
                }// if(intCkhSelected>0)
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }// if(intCkhSelected>0)
            }//Try
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//catch
        }
        /// <summary>
        /// Each of the three radio-button Click handlers only reloads the grid through
        /// FillGV_ByRadioButton, so what the list shows depends on that method and not on which
        /// handler ran.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }//Try

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//Catch

        }//Click_rdall
        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }//Try

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//Catch

        }
        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }//Try

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//Catch

        }

        /// <summary>
        /// Prints or previews InvoiceListDetail.rpt for the ticked visible rows. It refuses the
        /// whole job if any such row has "reference" in column 5, refills the report work table
        /// with Delete_rpt_invoice(0) and then Insert_Data_In_RptInvoice_Details, and passes only
        /// the MacId as a parameter; afterwards every tick is cleared.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int Total_rows = dataGridView1.Rows.Count;
                string strRptName = "";
                List<long> intInvIds = new List<long>();
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                intRow = currentRow.Index;
                string strIds = "";
                int intCkhSelected = 0;
                // This scan covers every row, the last included, and stops at the first ticked
                // visible row whose column 5 reads "reference", before the work table is touched.
                for (int j = 0; j < Total_rows; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        if (dataGridView1.Rows[j].Visible)
                        {
                            if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }
                strIds = Get_Selected_Invoices(ref intCkhSelected);
                if (intCkhSelected <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The delete runs before the insert so the report sees only this selection; the
                // counts returned into Ins are not checked.
                int Ins = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Report
                Ins = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strIds);
                 var frmrptF = new rptViewerCustomer();
                 frmrptF.ReportName = "InvoiceListDetail.rpt";
                 strRptName = "InvoiceListDetail.rpt";
                frmrptF.ReportPath = Program.oGlobal.RptPath;
                frmrptF.ParameterFieldCount = 3;
                // Only element 0 is filled; the ten-slot array and the count 3 are passed as they
                // stand to the direct print call.
                string[] ParaValues = new string[10];
                ParaValues[0] = Program.oGlobal.MacId.ToString();
                // With Print Preview unticked, the report goes straight to the printer through the
                // static MyDirect_PrintToPrinter; with it ticked, the viewer form opens with the
                // same MacId in item[0].
                if (!chkPrintPreview.Checked)
                {
                    //Report Generat
                    rptViewerCustomer.MyDirect_PrintToPrinter(strRptName, Program.oGlobal.RptPath, 3, ParaValues);
                } //if (!chkPrintPreview.Checked)
                else if (chkPrintPreview.Checked)
                {
                    // Report View 
                    frmrptF.item[0] = Program.oGlobal.MacId.ToString();
                    frmrptF.Show();
                }//if (chkPrintPreview.Checked)

                // chkSelectAll_CheckedChanged is empty, so unticking Select All clears nothing by
                // itself; the loop resets column 0 of every row to 0.
                int Total_rows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Total_rows1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }//try
            catch (Exception ex)
            {
                // Any exception from the delete, insert or print calls lands here, and the ticks
                // are then left as they were.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//catch 
        }//Print_InvoiceListdetail
        /// <summary>
        /// Opens rptInvoiceDetailsList.rpt in rptViewer for the ticked visible rows, passing their
        /// IDs as one comma-separated parameter instead of filling a work table. The parameters
        /// also carry the address-header choice, fixed "N" and "D" flags, Program.CurrentYear and a
        /// date-range caption from amPeriod.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strRptName = "";
                // Total_rows leaves out the last grid row for the reference check and sizes
                // ArryInvid, while the ID loop below walks all rows.
                int Total_rows = dataGridView1.Rows.Count - 1;
                for (int j = 0; j < Total_rows; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        if (dataGridView1.Rows[j].Visible)
                        {
                            if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intCkhSelected = 0;
                long[] ArryInvid = new long[Total_rows];
                long intInvId;
                // Despite its name, strRptName collects IDs here: ticked visible rows with IM_Id
                // 12, 15 and 40 give "12,15,40,". long.Parse throws on an empty or non-numeric
                // IM_Id, which sends the handler to its catch.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        intInvId = 0;
                        if (dataGridView1.Rows[j].Visible)
                        {
                            intInvId = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            strRptName = strRptName + intInvId.ToString() + ",";
                            ArryInvid[intCkhSelected] = intInvId;
                            intCkhSelected++;
                        }
                    }
                }
                if (intCkhSelected <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Cuts the final comma, so "12,15,40," becomes "12,15,40".
                if (strRptName.Length > 0)
                {
                    strRptName = strRptName.Substring(0, strRptName.Length - 1);
                }
                // HeaderVisible is "Y" when With Address is ticked and "N" otherwise; the starting
                // "Y" is always overwritten.
                string strHeader = "Y";
                if (ChkWithAddress.Checked)
                { strHeader = "Y"; }
                else
                { strHeader = "N"; }
                var frmR = new rptViewer();
                frmR.ReportName = "rptInvoiceDetailsList.rpt";
                // ToShortDateString follows the current culture, so the caption's date format
                // changes with the machine's regional settings.
                string strParam = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                frmR.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> LstvouItms = new List<AmisysItem>();
                LstvouItms.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                LstvouItms.Add(new AmisysItem("strIds1", 0, strRptName, 0));
                LstvouItms.Add(new AmisysItem("PymtDaysFlag", 0, "N", 0));
                LstvouItms.Add(new AmisysItem("OrderBy", 0, "D", 0));
                LstvouItms.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                LstvouItms.Add(new AmisysItem("Header", 0, strParam, 0));
                frmR.ParameterList = LstvouItms;
                frmR.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }//try
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//catch 
        }//Print_InvoiceListdetailNew

        /// <summary>
        /// Left empty; the print methods that untick Select All reset column 0 themselves.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }


        #region....SEARCH....
        /// <summary>
        /// When the search box is left empty, restores the placeholder and rebinds the grid to a
        /// new DataView over dt, which drops any search result, then calls Set_Color_CalculateTotal
        /// on the rebound grid. The placeholder is set first so that the TextChanged it raises sees
        /// the placeholder text and does not search.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }//Try
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//Catch

        }//txtSerch_Leave
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Skips the search while the box holds the placeholder, so restoring it in
            // txtSerch_Leave does not run Serch_New. Any other text, an empty string included, is
            // passed to AmiGridView.Serch_New along with the grid and dt by reference.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }//txtSerch_TextChanged
        #endregion

        /// <summary>
        /// Makes the whole grid editable only while the current cell is in column 0, the tick
        /// column read by the update and print methods, and is not on the last row. Any other cell,
        /// or the last row's tick, turns the grid read-only again.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgC = dataGridView1.CurrentCell;
                int Rows = dataGridView1.Rows.Count;
                int CellIndex = dgC.ColumnIndex;
                int RowIndex = dgC.RowIndex;
                if (CellIndex == 0 && RowIndex != Rows - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }//Try
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//Catch
        }//dataGridView1_CellEnter

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the invoice grid on a user change only while FilterFlag is "T"; with any other
        /// value, changing the selection does not touch the grid.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region .......Print_AgentWiseOutstanding.......
        /// <summary>
        /// Builds the AgentWiseOutstanding.rpt data in the report work table and opens it in
        /// rptViewerCustomer keyed by MacId. After the table is cleared, ticked visible reference
        /// rows go through Insert_DataFromReference_In_RptInvoice when Show Reference is ticked,
        /// and ticked visible other rows go through Insert_AgentOutsatnding_In_RptInvoiceNew with
        /// an empty second argument.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strRptName = "";
                int intCkhSelected = 0;
                int Total_rows = dataGridView1.Rows.Count;
                // Runs before the selection check, so the work table is emptied even when the
                // handler then reports that nothing is selected.
                int Ins = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strRptName = "";
                if (chkShowreference.Checked)
                {
                    for (int j = 0; j < Total_rows; j++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, j].Value))
                        {
                            long intIds = 0;
                            // The match compares Color.ToString text, so only a cell style set to
                            // the named LightYellow color matches; an equal ARGB color gives
                            // different text.
                            if (dataGridView1[1, j].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[j].Visible)
                                {
                                    intIds = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                    strRptName = strRptName + intIds.ToString() + ",";
                                    intCkhSelected++;
                                }
                            }
                        }
                    }
                    // For example, reference IDs 7 and 9 give "7,9," and "7,9" is inserted; with
                    // none, the string is just cleared.
                    if (intCkhSelected > 0)
                    {
                        strRptName = strRptName.Substring(0, strRptName.Length - 1);
                        Ins = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strRptName);
                    }
                    else
                    { strRptName = ""; }
                }
                // Normal
                strRptName = "";
                // intCkhSelected is not reset between the two loops, so it counts reference and
                // normal rows together. Two reference rows alone give 2, pass the check below,
                // skip the normal insert because the ID string is empty, and still open the
                // report.
                for (int j = 0; j < Total_rows; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        long intIds = 0;
                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible)
                            {
                                intIds = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                strRptName = strRptName + intIds.ToString() + ",";
                                intCkhSelected++;
                            }
                        }
                    }
                }
                if (intCkhSelected <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strRptName.Length > 0)
                {
                    strRptName = strRptName.Substring(0, strRptName.Length - 1);
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strRptName, "");
                }
                else
                { 
                    strRptName = ""; 
                }

                // Normal End
                var frmrptF = new rptViewerCustomer();
                frmrptF.ReportName = "AgentWiseOutstanding.rpt";
                frmrptF.ReportPath = Program.oGlobal.RptPath;
                frmrptF.ParameterFieldCount = 3;
                // Only item[0] is set, and this method leaves the row ticks in place, unlike the
                // New version.
                frmrptF.item[0] = Program.oGlobal.MacId.ToString();
                frmrptF.Show();
            }//try
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//catch 
        }
        /// <summary>
        /// Opens rptAgentWiseDueList.rpt in rptViewer for ticked visible non-reference rows,
        /// passing their IDs as strIds1 together with the HeaderVisible choice. Reference rows are
        /// left out whatever Show Reference says, and no work table is touched.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int Total_rows = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intCkhSelected = 0;
                long[] ArryInvid = new long[Total_rows];
                string strRptName = "";
                long intInvId;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        intInvId = 0;
                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible)
                            {
                                intInvId = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                ArryInvid[intCkhSelected] = intInvId;
                                strRptName = strRptName + intInvId.ToString() + ",";
                                intCkhSelected++;
                            }
                        }
                    }
                }
                if (intCkhSelected <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The count check above ensures at least one "ID," pair, so Substring always has a
                // trailing comma to cut.
                strRptName = strRptName.Substring(0, strRptName.Length - 1);
                string strHeader = "Y";
                if (ChkWithAddress.Checked)
                { strHeader = "Y"; }
                else
                { strHeader = "N"; }
                var frmR = new rptViewer();
                frmR.ReportName = "rptAgentWiseDueList.rpt";
                string strParam = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                frmR.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> LstvouItms = new List<AmisysItem>();
                LstvouItms.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                LstvouItms.Add(new AmisysItem("strIds1", 0, strRptName, 0));
                frmR.ParameterList = LstvouItms;
                frmR.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }//try
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//catch 
        }
        #endregion

        #region......... Agent Summary ..........
        /// <summary>
        /// Fills the work table for the agent summary reports, then opens AgentCustSummary.rpt when
        /// cmbPrintList reads "AgentWise CustList" or AgentSummary.rpt for any other choice. Both
        /// row loops stop before the last grid row.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strRptName = cmbPrintList.Text.ToString();
                string strIds = "";
                int intCkhSelected = 0;
                // As in Print_AgentWiseOutstanding, clearing comes first, and intCkhSelected
                // carries over from the reference pass into the normal pass, so a selection of
                // reference rows alone still opens the report.
                int Ins = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIds = "";
                int Total_rows1 = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked)
                {
                    for (int j = 0; j < Total_rows1; j++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, j].Value))
                        {
                            long intIds = 0;
                            if (dataGridView1[1, j].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[j].Visible)
                                {
                                    // This check sits inside the LightYellow branch with Show
                                    // Reference ticked, so it can only stop the job on a
                                    // reference-colored row. It returns before any reference IDs
                                    // are inserted, with the table already cleared.
                                    if (strRptName == "Agent Summary" && dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return;
                                    }
                                    intIds = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                    strIds = strIds + intIds.ToString() + ",";
                                    intCkhSelected++;
                                }
                            }
                        }
                    }
                    if (intCkhSelected > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        Ins = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    { strIds = ""; }
                }
                strIds = "";
                for (int j = 0; j < Total_rows1; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        long intIds = 0;
                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible)
                            {
                                intIds = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                strIds = strIds + intIds.ToString() + ",";
                                intCkhSelected++;
                            }
                        }
                    }
                }
                if (intCkhSelected <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    // The second argument is "C" for the customer-list choice and empty otherwise;
                    // the same test below picks the matching report file.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "");
                    }
                }
                else
                { strIds = ""; }

                // Normal End
                var frmrptF = new rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    frmrptF.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    frmrptF.ReportName = "AgentSummary.rpt";
                }
                frmrptF.ReportPath = Program.oGlobal.RptPath;
                frmrptF.ParameterFieldCount = 3;
                frmrptF.item[0] = Program.oGlobal.MacId.ToString();
                frmrptF.Show();
            }//try
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//catch 
        }
        /// <summary>
        /// Opens AgentSummary1.rpt in rptViewer when cmbPrintList reads "Agent Summary" and
        /// AgentCustSummary1.rpt for any other text, passing the ticked visible non-reference IDs
        /// as strIds1 plus the HeaderVisible choice. With Show Reference ticked, a ticked visible
        /// row marked "reference" in column 5 stops the job only when the list text is exactly
        /// "Agent summaryNew".
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strRptName = cmbPrintList.Text.ToString();
                int Total_rows = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked)
                {
                    for (int j = 0; j < Total_rows; j++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, j].Value))
                        {
                            if (dataGridView1.Rows[j].Visible)
                            {
                                if (strRptName == "Agent summaryNew" && dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intCkhSelected = 0;
                long[] ArryInvid = new long[Total_rows];
                string strRptName1 = "";
                // LightYellow reference rows are left out of the ID list here whether or not Show
                // Reference is ticked.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        long intIds = 0;
                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible)
                            {
                                intIds = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                ArryInvid[intCkhSelected] = intIds;
                                strRptName1 = strRptName1 + intIds.ToString() + ",";
                                intCkhSelected++;
                            }
                        }
                    }
                }
                if (intCkhSelected <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                strRptName1 = strRptName1.Substring(0, strRptName1.Length - 1);
                string strHeader = "Y";
                if (ChkWithAddress.Checked)
                { strHeader = "Y"; }
                else
                { strHeader = "N"; }
                var frmR = new rptViewer();
                if (strRptName == "Agent Summary")
                {
                    frmR.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    frmR.ReportName = "AgentCustSummary1.rpt";
                }

                string strParam = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                frmR.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> LstvouItms = new List<AmisysItem>();
                LstvouItms.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                LstvouItms.Add(new AmisysItem("strIds1", 0, strRptName1, 0));
                frmR.ParameterList = LstvouItms;
                frmR.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }//try
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }//catch 
        }
        #endregion

        /// <summary>
        /// Runs on both ticking and unticking: it switches amPeriod to month-wise with the
        /// "-------All-------" month, then reloads the grid through Fill_InviceGridView after the
        /// period has been reset.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Empty; the grid reload for this radio button happens in rdwogeneomm_Click.
        /// </summary>
        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
