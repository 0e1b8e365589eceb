/*
 * Handles the buttons, filters and print actions of the lump invoice list form, mostly working on
 * the rows ticked in column 0 of dataGridView1. Update handlers read the ticked or current row,
 * send invoice ids to Program.ObjInvoiceDL and then reload the grid with Fill_InviceGridView or
 * patch cells in place. The print methods come in pairs: the older ones clear a report table,
 * refill it through ObjInvoiceDL and open rptViewerCustomer with the machine id, while the "New"
 * ones join the ids into a comma-separated string and pass it with "Y"/"N" flags as named
 * parameters to rptViewer. Most handlers catch any exception, show it and write it to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Weldano;
using System.Data.SqlClient;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpList : Form
    {
        #region funciton,event
        /// <summary>
        /// Shows an invoice's received-challan flag and, after a Yes, passes GvId and that flag to
        /// Update_challan_RcvdFlag and reloads the grid. How the target invoice is picked depends
        /// on Program.oGlobal.CurrentRowFlag: ticked boxes when it is "T", the current row
        /// otherwise.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {


                int row_cnt = 0;
                // In ticked mode exactly one row must be ticked. Get_Selected_Invoices fills both
                // row_cnt and GvId through ref, so no further parsing is done here.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref row_cnt, ref this.GvId);
                    // With zero or two or more ticks, every tick is cleared before returning, so
                    // the user starts again from an empty selection. Focus goes back to column 0
                    // of the current row.
                    if (row_cnt > 1 || row_cnt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                            dataGridView1[0, i].Value = 0;
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // With no current row there is nothing to act on, so the handler returns
                    // silently.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last grid row is never used as a target: pressing the button while it is
                    // current does nothing. Any other row supplies intRow and GvId from its IM_Id
                    // cell.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        this.intRow = dataGridView1.CurrentRow.Index;
                        this.GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // The flag is read from the row at intRow, the same row the id came from in the
                // current-row branch.
                string strchallanRGvST = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                // An empty IM_RcvdChallan cell is treated as "N" both in the prompt and in the
                // value sent to the update.
                if (strchallanRGvST == "")
                {
                    strchallanRGvST = "N";
                }

                // Example: an empty cell makes the prompt read "Rcvd Flag IS 'N'. You want to
                // change ???". Any answer other than Yes leaves the record untouched.
                DialogResult result3 = MessageBox.Show("Rcvd Flag IS '" + strchallanRGvST + "'. You want to change ???", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result3 != DialogResult.Yes)
                {
                    return;
                }
                // The flag sent is the same value that was shown in the prompt.
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(this.GvId, strchallanRGvST);
                MessageBox.Show("Record Update Successfully");
                // The whole grid is reloaded so the row shows the flag as now stored.
                Fill_InviceGridView();

            }
            catch (Exception oErr_)
            {
                // The log line has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". The method name comes from reflection, so it matches whichever
                // handler raised the error. The same pattern is repeated in the other handlers.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Limits typed keys to digits, backspace and at most one hyphen. While the text already
        /// holds "-", another hyphen is rejected. Example: with "12-" in the box, typing "-" sets
        /// Handled and the key is dropped, but "5" is accepted.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (this.txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Sets the tooltip text each time the pointer hovers over the button.
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the percentage in txtAgnetCommPer to every ticked invoice. The ids come from
        /// Get_Selected_Invoices, the update goes through Update_AgentComm, and the visible grid
        /// cells are then patched without a reload.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {

            try
            {



                // The current row is read first. With no current row, dr1 is null and reading
                // Index throws, which the catch block reports.
                DataGridViewRow dr1 = new DataGridViewRow();
                dr1 = dataGridView1.CurrentRow;
                intRow = dr1.Index;

                // Only an empty box or the exact text "0" is refused here. Focus goes back to the
                // box so the user can type a value.
                if (txtAgnetCommPer.Text.Length == 0 || txtAgnetCommPer.Text == "0")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                string strChallanId = "";
                int row_cnt = 0;
                // Get_Selected_Invoices returns the id string used by the update and sets row_cnt.
                // A count of zero stops before any confirmation is asked.
                strChallanId = Get_Selected_Invoices(ref row_cnt);
                if (row_cnt <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult AnsWer = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (AnsWer)
                {
                    case DialogResult.Yes:
                        double PerAComm = 0;
                        // The text is already limited by txtAgnetCommPer_KeyPress to digits and
                        // one decimal point. Text that still cannot be parsed, such as a lone ".",
                        // throws and is reported by the catch block.
                        PerAComm = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(strChallanId, PerAComm);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // The loop stops before the last grid row. Only rows that are both ticked
                        // and visible get the new percentage, so hidden rows keep their shown
                        // value even when ticked.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, (int)i].Value) == true)
                            {
                                if (dataGridView1.Rows[(int)i].Visible == true)
                                {
                                    dataGridView1["IM_AgentCommPer", (int)i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // Resetting the box to "0" means pressing the button again without typing
                        // is refused by the check above.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }

            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same filter as the invoice-number box, with a decimal point in place of the hyphen.
        /// Example: "12.5" can be typed, but a second "." is rejected once the text contains one.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (this.txtAgnetCommPer.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the agent commission form for the ticked invoices. It requires an agent chosen in
        /// alstagent, at least one ticked row, and a false flag from Get_Selected_PaidInvoices,
        /// which the message ties to selecting only paid records.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr1 = new DataGridViewRow();
                dr1 = dataGridView1.CurrentRow;
                intRow = dr1.Index;

                // A SelId of 0 means no agent is chosen. The user must filter by an agent before
                // commission can be generated.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstagent.Focus();
                    return;
                }
                string strChallanId = "";
                int row_cnt = 0;
                bool flg = false;
                // Get_Selected_PaidInvoices returns the id string and sets both the row count and
                // flg through ref.
                strChallanId = Get_Selected_PaidInvoices(ref row_cnt, ref flg);
                int row_cnt2 = strChallanId.Length;
                if (row_cnt <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // flg true means the selection includes records the message treats as not paid,
                // and the whole action is refused.
                if (flg == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult AnsWer = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (AnsWer)
                {
                    case DialogResult.Yes:
                        UpdateAFlag = "F";
                        // The form gets DirectFlag "T", the id string and the agent id, and
                        // becomes a child of this form's MDI parent. Show is modeless, so this
                        // handler returns at once and the grid is not reloaded here.
                        ABM_6.Forms.Invoice.frmAgentcommNew ofrmGAgentcommNew = new ABM_6.Forms.Invoice.frmAgentcommNew() { DirectFlag = "T", strChallanId = strChallanId, AgentId = alstagent.SelId, MdiParent = this.MdiParent };
                        ofrmGAgentcommNew.Show();
                        break;
                    case DialogResult.No:
                        break;
                }

            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each of the three radio buttons only triggers a reload through Fill_InviceGridView.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints or previews InvoiceListDetail.rpt for the ticked rows. Any ticked visible row
        /// with "IO" in column 5 blocks the whole print. The report rows are then cleared and
        /// refilled for the selected ids, and every tick is removed afterwards.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {

                int intcount = dataGridView1.Rows.Count;
                string repName = "";
                List<long> ALList = new List<long>();
                DataGridViewRow dr1 = new DataGridViewRow();
                dr1 = dataGridView1.CurrentRow;
                intRow = dr1.Index;
                string pInvoiceId = "";
                int rowCnt = 0;
                // The "IO" check runs before anything is written, so a single blocked row means
                // nothing is cleared, inserted or printed.
                for (int i = 0; i < intcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value.ToString() == "IO")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                // Get_Selected_Invoices supplies both the id string for the insert and the count
                // used to refuse an empty selection.
                pInvoiceId = Get_Selected_Invoices(ref rowCnt);
                if (rowCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Order matters: the report data is cleared with Delete_rpt_invoice(0) before the
                // selected ids are inserted. Otherwise rows from an earlier print would be mixed
                // into this one.
                int De = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                De = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(pInvoiceId);
                ABM_6.Reports.Master.rptViewerCustomer ofrmRptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                ofrmRptViewerCustomer.ReportName = "InvoiceListDetail.rpt";
                repName = ("InvoiceListDetail.rpt");
                ofrmRptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                ofrmRptViewerCustomer.ParameterFieldCount = 3;
                // Only the first of the ten slots is filled, with Program.oGlobal.MacId. It is
                // handed to the direct-print call.
                string[] params1 = new string[10];
                params1[0] = Program.oGlobal.MacId.ToString();
                // An unticked preview box sends the report straight to the printer. A ticked one
                // opens the viewer with the machine id as its first item.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(repName, Program.oGlobal.RptPath, 3, params1);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    ofrmRptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    ofrmRptViewerCustomer.Show();
                }

                // All ticks are cleared after printing, so the next action starts with no
                // selection.
                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the id list itself and passes it, with flags from the form's checkboxes, as six
        /// named parameters for rptInvoiceDetailsList.rpt. The output goes to email, a WhatsApp PDF
        /// or the on-screen viewer, in that order of priority.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string InvoiceId = "";
                int intcount = dataGridView1.Rows.Count - 1;
                // The "IO" check here covers every row except the last one.
                for (int i = 0; i < intcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[(int)i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value.ToString() == "IO")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                DateTime FDate = amPeriod.FromDate;
                DateTime TDate = amPeriod.ToDate;

                int rowCnt = 0;
                long[] u_id = new long[intcount];
                // Example: ticked visible rows with IM_Id 15, 22 and 40 build "15,22,40," and
                // leave rowCnt at 3. The trim below turns this into "15,22,40".
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            InvoiceId = InvoiceId + id + ",";
                            u_id[rowCnt] = id;
                            rowCnt++;

                        }
                    }
                }
                if (rowCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (InvoiceId.Length > 0)
                {
                    InvoiceId = InvoiceId.Substring(0, InvoiceId.Length - 1);
                }
                // HeaderVisible follows chkWithAddress, and PymtDaysFlag follows chkWithPymtDays.
                // Each is "Y" when ticked and "N" when not.
                string hedrVis = "Y";
                if (chkWithAddress.Checked)
                {
                    hedrVis = "Y";
                }
                else
                {
                    hedrVis = "N";
                }
                string hedrVis1 = "N";
                if (chkWithPymtDays.Checked)
                {
                    hedrVis1 = "Y";
                }
                else
                {
                    hedrVis1 = "N";
                }

                ABM_6.Reports.Master.rptViewer ofrmRptViewer = new ABM_6.Reports.Master.rptViewer();
                ofrmRptViewer.ReportName = "rptInvoiceDetailsList.rpt";
                // The Header parameter shows the chosen period as "From :  <date>   To :  <date>",
                // using the short date format of the current culture.
                string vargwidth = "From :  " + FDate.ToShortDateString() + "   To :  " + TDate.ToShortDateString();
                ofrmRptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParamList = new List<AmisysItem>();
                ParamList.Add(new AmisysItem("HeaderVisible", 0, hedrVis, 0));
                ParamList.Add(new AmisysItem("strIds1", 0, InvoiceId, 0));
                ParamList.Add(new AmisysItem("PymtDaysFlag", 0, hedrVis1, 0));
                // OrderBy is always "D", and CurrentYear is taken from Program.CurrentYear.
                ParamList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                ParamList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParamList.Add(new AmisysItem("Header", 0, vargwidth, 0));
                ofrmRptViewer.ParameterList = ParamList;
                // Email is checked before WhatsApp, so with both boxes ticked only the email path
                // runs. The email and WhatsApp paths call Load_Function instead of showing the
                // viewer.
                if (chkEmail.Checked)
                {
                    ofrmRptViewer.blnmail = true;
                    ofrmRptViewer.ToEmail = MailId;
                    ofrmRptViewer.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    string path = "";
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Title = "Save PDF Files";
                    // If the dialog is cancelled, nothing is exported or sent. ".pdf" is appended
                    // unless the name already ends with it, so the name "inv" becomes "inv.pdf".
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        //Get the path of specified file
                        path = sfd.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sfd.FileName : sfd.FileName + ".pdf";
                    }
                    else
                    {
                        // Cancelling returns before the ticks are cleared, so the selection stays
                        // for another try.
                        return;
                    }
                    ofrmRptViewer.FileName = path;

                    ofrmRptViewer.blnwhatapp = true;

                    // The PDF path chosen above and WhatsAppNo are set on the viewer before
                    // Load_Function is called.
                    ofrmRptViewer.ToNumber = WhatsAppNo;
                    ofrmRptViewer.Load_Function();
                }
                else
                {
                    ofrmRptViewer.Show();
                }

                // Ticks are cleared after any of the three output paths.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the search box is left empty, the placeholder text is put back and the grid is
        /// rebound to a new DataView. Set_Color_CalculateTotal then reapplies colours and totals on
        /// the rebound rows.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                DataView dv;
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the placeholder raises TextChanged. That handler skips searching
                    // because the text equals the placeholder.
                    txtSerch.Text = "type what you looking";
                    dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Any text other than the placeholder runs the search, including an empty string after
            // the user clears the box.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Only column 0 of rows other than the last can be edited. Entering any other cell makes
        /// the whole grid read-only, so the tick box is the only value a user can change.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dc = dataGridView1.CurrentCell;
                int l_row_cnt = dataGridView1.Rows.Count;
                int ColIndex = dc.ColumnIndex;
                int rowIndex = dc.RowIndex;
                if (ColIndex == 0 && rowIndex != (l_row_cnt - 1))
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The reload runs only while FilterFlag is "T". Combo changes made at any other time
            // leave the grid as it is.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Shows AgentWiseOutstanding.rpt for the ticked rows. It clears the report table, inserts
        /// outstanding data for the selected ids with an empty second argument, and opens
        /// rptViewerCustomer with the machine id. Ticks are not cleared afterwards.
        /// </summary>
        void Print_AgentWiseOutstanding()
        {
            try
            {
                string InvoiceId = "";
                int r_cnt = 0;
                int rowcount = dataGridView1.Rows.Count;

                // The report table is cleared before the selection is checked, so it is cleared
                // even when the method then returns with nothing selected.
                int De = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                InvoiceId = "";
                InvoiceId = "";
                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        // Colours are compared by their ToString text, for example "Color
                        // [LightYellow]". A ticked row whose column-1 background is LightYellow is
                        // left out, and only visible rows count.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                InvoiceId = InvoiceId + id.ToString() + ",";
                                r_cnt++;
                            }

                        }

                    }
                }
                if (r_cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // After the count check the string is never empty here. The trailing comma is
                // trimmed before the insert.
                if (InvoiceId.Length > 0)
                {
                    InvoiceId = InvoiceId.Substring(0, InvoiceId.Length - 1);
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(InvoiceId, "");
                }
                else
                {
                    InvoiceId = "";
                }
                ABM_6.Reports.Master.rptViewerCustomer ofrmRptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                ofrmRptViewerCustomer.ReportName = "AgentWiseOutstanding.rpt";
                ofrmRptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                ofrmRptViewerCustomer.ParameterFieldCount = 3;
                ofrmRptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                ofrmRptViewerCustomer.Show();

            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same row filter as Print_AgentWiseOutstanding. It passes the trimmed id list
        /// and a HeaderVisible flag from chkWithAddress straight to rptAgentWiseDueList.rpt, then
        /// clears all ticks.
        /// </summary>
        void Print_AgentWiseOutstandingNew()
        {
            try
            {
                string InvoiceId = "";
                int intcount = dataGridView1.Rows.Count - 1;

                DateTime FDate = amPeriod.FromDate;
                DateTime TDate = amPeriod.ToDate;

                int rowCnt = 0;
                long[] u_id = new long[intcount];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                u_id[rowCnt] = id;
                                InvoiceId = InvoiceId + id.ToString() + ",";

                                rowCnt++;

                            }
                        }

                    }
                }
                if (rowCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Reached only when rowCnt is at least 1, so the string always ends with a comma
                // to remove.
                InvoiceId = InvoiceId.Substring(0, InvoiceId.Length - 1);

                string hedrVis = "Y";
                if (chkWithAddress.Checked)
                {
                    hedrVis = "Y";
                }
                else
                {
                    hedrVis = "N";
                }


                ABM_6.Reports.Master.rptViewer ofrmRptViewer = new ABM_6.Reports.Master.rptViewer();
                ofrmRptViewer.ReportName = "rptAgentWiseDueList.rpt";
                string vargwidth = "From :  " + FDate.ToShortDateString() + "   To :  " + TDate.ToShortDateString();
                ofrmRptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParamList = new List<AmisysItem>();
                ParamList.Add(new AmisysItem("HeaderVisible", 0, hedrVis, 0));
                ParamList.Add(new AmisysItem("strIds1", 0, InvoiceId, 0));

                ofrmRptViewer.ParameterList = ParamList;
                ofrmRptViewer.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same filter (ticked, visible, not LightYellow in column 1), but the loop stops
        /// before the last row. The text of cmbPrintList picks both the insert mode and the report.
        /// </summary>
        void Print_AgentWiseCustSumary()
        {
            try
            {
                string pCmbItem = cmbPrintList.Text.ToString();
                string InvoiceId = "";
                int r_cnt = 0;

                int De = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                InvoiceId = "";
                int rowcount = dataGridView1.Rows.Count - 1;
                InvoiceId = "";
                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                InvoiceId = InvoiceId + id.ToString() + ",";
                                r_cnt++;
                            }
                        }
                    }
                }
                if (r_cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (InvoiceId.Length > 0)
                {
                    InvoiceId = InvoiceId.Substring(0, InvoiceId.Length - 1);
                    // Example: "AgentWise CustList" inserts with mode "C" and later opens
                    // AgentCustSummary.rpt. Any other text inserts with "" and opens
                    // AgentSummary.rpt.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(InvoiceId, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(InvoiceId, "");
                    }
                }
                else
                {
                    InvoiceId = "";
                }
                ABM_6.Reports.Master.rptViewerCustomer ofrmRptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    ofrmRptViewerCustomer.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    ofrmRptViewerCustomer.ReportName = "AgentSummary.rpt";
                }
                ofrmRptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                ofrmRptViewerCustomer.ParameterFieldCount = 3;
                ofrmRptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                ofrmRptViewerCustomer.Show();

            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Parameter-based version of the agent summary print. It uses the same row filter and
        /// passes the id list and a HeaderVisible flag to rptViewer, then clears the ticks.
        /// </summary>
        void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string pCmbItem = cmbPrintList.Text.ToString();

                int intcount = dataGridView1.Rows.Count - 1;

                DateTime FDate = amPeriod.FromDate;
                DateTime TDate = amPeriod.ToDate;

                int rowCnt = 0;
                long[] u_id = new long[intcount];

                string InvoiceId = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                u_id[rowCnt] = id;
                                InvoiceId = InvoiceId + id.ToString() + ",";
                                rowCnt++;

                            }

                        }
                    }
                }
                if (rowCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                InvoiceId = InvoiceId.Substring(0, InvoiceId.Length - 1);

                string hedrVis = "Y";
                if (chkWithAddress.Checked)
                {
                    hedrVis = "Y";
                }
                else
                {
                    hedrVis = "N";
                }


                ABM_6.Reports.Master.rptViewer ofrmRptViewer = new ABM_6.Reports.Master.rptViewer();
                // The test here is "Agent Summary": only that text opens AgentSummary1.rpt. Any
                // other text, including "AgentWise CustList", opens AgentCustSummary1.rpt.
                if (pCmbItem == "Agent Summary")
                {
                    ofrmRptViewer.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    ofrmRptViewer.ReportName = "AgentCustSummary1.rpt";
                }
                string vargwidth = "From :  " + FDate.ToShortDateString() + "   To :  " + TDate.ToShortDateString();
                ofrmRptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParamList = new List<AmisysItem>();
                ParamList.Add(new AmisysItem("HeaderVisible", 0, hedrVis, 0));
                ParamList.Add(new AmisysItem("strIds1", 0, InvoiceId, 0));

                ofrmRptViewer.ParameterList = ParamList;
                ofrmRptViewer.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Ticking the box sets amPeriod.Period to "MONTHWISE" before the reload. Unticking leaves
        /// Period as it is and only reloads the grid.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
                Fill_InviceGridView();
            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Toggling the reference checkbox only reloads the grid.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception oErr_)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr_.Message + " Source : " + oErr_.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
