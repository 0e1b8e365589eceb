/*
 * Agent-commission actions and report printing for the invoice grid dataGridView1, driven by ticks
 * in its checkbox column 0. The print methods walk the grid themselves, keep ticked rows that are
 * visible, join their IM_Id values into a comma-separated string and hand it on. The older methods
 * clear and refill a report staging area through Program.ObjInvoiceDL and open rptViewerCustomer
 * with the machine id. The ...New methods pass the id list and Y/N flags straight to rptViewer as
 * AmisysItem parameters. Rows whose column 1 cell is LightYellow are treated as reference rows,
 * and the last grid row is kept out of ticking by the cell-enter handler. Most methods catch
 * exceptions, show the message and write it to the exception log.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ABM_6.Reports.Master;
using System.Reflection;
using System.Collections.Generic;
using Weldano;
using System.Drawing;
using ObbeNix;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderRetailList : Form
    {
        /// <summary>
        /// Sets the commission percentage typed in txtAgnetCommPer on every invoice returned by
        /// Get_Selected_Invoices after a Yes on the confirmation, then copies the same text into
        /// the IM_AgentCommPer cell of the ticked visible rows so the grid shows the new value
        /// without a reload.
        /// </summary>
        private void BtnUpAComm_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataGridViewRow row1 = new DataGridViewRow();
                // CurrentRow is read before any check; with no current row, row1 is null, .Index
                // throws, and the catch reports it before validation runs. intRow is a form field,
                // so the remembered position outlives this call.
                row1 = this.dataGridView1.CurrentRow;
                intRow = row1.Index;
                // Only an empty box is refused; after a successful update the box is set to "0",
                // so a second click goes on with a 0 percent rate.
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                int selectedRecord = 0;
                // The count of chosen rows comes back by ref and the returned string carries their
                // ids for the data layer; a count of 0 or less stops here.
                string strChallanId = Get_Selected_Invoices(ref selectedRecord);
                if (selectedRecord <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK,
                                                      MessageBoxIcon.Warning);
                    return;
                }

                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        double agentComm = 0;
                        agentComm = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        // The database update runs once for the whole id string, before the grid
                        // is touched; if it throws, the grid cells keep their old values.
                        Program.ObjInvoiceDL.Update_AgentComm(strChallanId, agentComm);
                        MessageBox.Show("Update Record Saved Successfully .");

                        // Rows.Count - 1 leaves out the last grid row, the one the cell-enter
                        // handler keeps read-only. With 5 rows, i runs from 0 to 3.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {

                                    // The cell gets the raw text, not the parsed double, so it
                                    // shows exactly what was typed; for example, 2.50 stays 2.50.
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }

                        // The box is reset only on the Yes path; after a No the typed rate stays
                        // in place.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Backspace (8), period (46) and the digits 0 to 9 (48 to 57) pass through. Setting
        /// Handled to true drops every other key before it reaches the text box.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar == 8) || (e.KeyChar == 46) || ((e.KeyChar >= 48) && (e.KeyChar <= 57)))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Opens the commission window for the ticked invoices of the agent chosen in alstagent. It
        /// does so only when an agent is chosen, at least one row is selected and none of the
        /// selected rows is unpaid.
        /// </summary>
        private void btnGenerateComm_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataGridViewRow row1 = new DataGridViewRow();
                row1 = this.dataGridView1.CurrentRow;
                intRow = row1.Index;
                // SelId 0 means no agent is picked; the popup below needs a non-zero AgentId.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }

                int selectedRecord = 0;
                bool blnNotPaid = false;
                // Returns the id string plus, by ref, the count and a flag set when a chosen row
                // is not paid. The count is checked first, so with nothing ticked the user sees
                // the selection message rather than the paid one.
                string strChallanId = Get_Selected_PaidInvoices(ref selectedRecord, ref blnNotPaid);
                int k = strChallanId.Length;

                if (selectedRecord <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK,
                                                   MessageBoxIcon.Warning);
                    return;
                }

                if (blnNotPaid)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK,
                                                   MessageBoxIcon.Warning);
                    return;
                }

                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Call popup form update
                        UpdateAFlag = "F";
                        // frmAgentcommNew receives the ids and agent through properties before
                        // Show and shares this form's MDI parent. It opens modeless, so this
                        // method returns at once while the popup stays open.
                        ABM_6.Forms.Invoice.frmAgentcommNew frm = new ABM_6.Forms.Invoice.frmAgentcommNew();
                        frm.DirectFlag = "T";
                        frm.strChallanId = strChallanId;
                        frm.AgentId = alstagent.SelId;
                        frm.MdiParent = this.MdiParent;
                        frm.Show();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints or previews InvoiceListDetail.rpt for the ticked rows. It first refuses any
        /// ticked visible row marked reference, then fills the report staging through the data
        /// layer and passes the machine id as the first parameter; finally it unticks every row.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {

                int iCount = dataGridView1.Rows.Count;
                string strName = "";

                List<long> SelInviceList = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;
                intRow = row.Index;

                string strInvoiceIds = "";
                int selectedRecord = 0;

                // This pass covers all rows, the last included, and one ticked visible row whose
                // column 5 holds reference stops the whole print before anything is staged.
                for (int i = 0; i < iCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // The null check guards the ToString call below, which would throw on
                            // a missing cell value.
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK,
                                                     MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }

                // Get_Selected_Invoices runs only after the reference check has passed, so the ids
                // it returns come from a selection already known to hold no reference row.
                strInvoiceIds = Get_Selected_Invoices(ref selectedRecord);

                if (selectedRecord <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                                                      MessageBoxIcon.Warning);
                    return;
                }

                // The delete is issued before the insert from strInvoiceIds, and the report is
                // opened only after both calls return; keep that order when adding staging calls.
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strInvoiceIds);


                rptViewerCustomer frm = new rptViewerCustomer();
                frm.ReportName = "InvoiceListDetail.rpt";
                strName = "InvoiceListDetail.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;

                // ParameterFieldCount is 3, while only slot 0 of the ten-slot array is filled,
                // with the machine id; the direct-print call receives that same count and array.
                frm.ParameterFieldCount = 3;
                string[] parameterFields = new string[10];
                parameterFields[0] = Program.oGlobal.MacId.ToString();
                // With preview unticked, the static method prints straight to the printer and frm
                // is never shown; with it ticked, frm.item[0] is filled and the viewer opens.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strName, Program.oGlobal.RptPath, 3, parameterFields);
                }
                else if (chkPrintPreview.Checked)
                {
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
                }

                int j = dataGridView1.Rows.Count;

                // Unticking runs only when printing got this far, so the early returns above keep
                // the user's selection. Cells are set to 0, which Convert.ToBoolean reads as false
                // in later passes.
                chkSelectAll.Checked = false;
                for (int i = 0; i < j; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Builds rptInvoiceDetailsList.rpt from named parameters instead of a staging table. The
        /// ticked visible rows' IM_Id values become strIds1, check boxes become Y/N flags and the
        /// period dates become the header text. The viewer is then set up for email or for WhatsApp
        /// with a file name, or simply shown.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {

                string strAccount = "";
                // iCount leaves out the last grid row for the reference check, while the id loop
                // below runs over every row.
                int iCount = dataGridView1.Rows.Count - 1;
                string wappNo = "";
                string wappNos = "";

                for (int i = 0; i < iCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK,
                                                      MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }




                DateTime fromDate = amPeriod.FromDate;
                DateTime EndDate = amPeriod.ToDate;

                int j = 0;
                long[] Invoiceids = new long[iCount];

                // Ids are joined with a comma after each one; for example, ticked rows with IM_Id
                // 12 and 40 give 12,40, and the trailing comma is cut below. j counts them, and a
                // count of zero ends the method with nothing shown.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long CR_Code = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // long.Parse throws on an empty or non-numeric IM_Id, which aborts the
                            // whole print through the catch.
                            CR_Code = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strAccount = strAccount + CR_Code.ToString() + ",";
                            Invoiceids[j] = CR_Code;
                            j++;
                        }
                    }
                }
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strAccount.Length > 0)
                {
                    // Cutting one character removes the final comma, turning 12,40, into 12,40.
                    strAccount = strAccount.Substring(0, strAccount.Length - 1);
                }




                // The number returned here reaches the viewer only on the WhatsApp path.
                wappNo = Program.ObjAccountDL.Get_WhatsAppNumber(wappNos);

                // HeaderVisible is Y when ChkWithAddress is ticked and N otherwise; the starting Y
                // is always overwritten.
                string blnAdress = "Y";
                if (ChkWithAddress.Checked)
                {
                    blnAdress = "Y";
                }
                else
                {
                    blnAdress = "N";
                }

                // PymtDaysFlag follows chkWithPymtDays the same way, Y when ticked and N when not.
                string blnPymtDays = "N";
                if (chkWithPymtDays.Checked)
                {
                    blnPymtDays = "Y";
                }
                else
                {
                    blnPymtDays = "N";
                }


                rptViewer frm = new rptViewer();
                frm.ReportName = "rptInvoiceDetailsList.rpt";
                // ToShortDateString follows the current culture, so the header's date format
                // changes with the machine's regional settings.
                String Header = "From :  " + fromDate.ToShortDateString() + "   To :  " + EndDate.ToShortDateString();
                frm.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> App = new List<AmisysItem>();

                // OrderBy is fixed to D and CurrentYear comes from Program; the other four values
                // are built above.
                App.Add(new AmisysItem("HeaderVisible", 0, blnAdress, 0));
                App.Add(new AmisysItem("strIds1", 0, strAccount, 0));
                App.Add(new AmisysItem("PymtDaysFlag", 0, blnPymtDays, 0));
                App.Add(new AmisysItem("OrderBy", 0, "D", 0));
                App.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                App.Add(new AmisysItem("Header", 0, Header, 0));

                frm.ParameterList = App;

                // Email takes priority, since the WhatsApp branch is reached only when chkEmail is
                // clear; the email goes to MailId.
                if (chkEmail.Checked)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    string FileName = "";
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    saveDialog.Title = "Save PDF Files";
                    // If the save dialog is cancelled, nothing is exported or sent.
                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        // ".pdf" is appended unless the name already ends with it.
                        FileName = saveDialog.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveDialog.FileName : saveDialog.FileName + ".pdf";
                    }
                    else
                    {
                        // A cancelled dialog returns before the grid is unticked, so the selection
                        // is kept for another try.
                        return;
                    }
                    // Show is not called on this path; Load_Function runs with the file name, the
                    // number and blnwhatapp already set.
                    frm.FileName = FileName;
                    frm.blnwhatapp = true;
                    frm.ToNumber = wappNo;
                    frm.Load_Function();
                }
                else
                {
                    frm.Show();
                }




                int rowCount = dataGridView1.Rows.Count;

                // Any of the three output paths ends here and clears every tick, the last row
                // included.
                chkSelectAll.Checked = false;
                for (int i1 = 0; i1 < rowCount; i1++)
                {
                    dataGridView1[0, i1].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty, so unchecking chkSelectAll from the print methods changes only the box itself.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// When the search box is left empty, puts the placeholder back and rebinds the grid to a
        /// fresh view over dt, so every row shows again.
        /// </summary>
        private void txtSerch_Leave(object sender, System.EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Writing the placeholder raises TextChanged; the guard in that handler skips
                    // a search for it.
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    // Rebinding creates new grid rows, so cell styles set on the old rows are
                    // gone. Set_Color_CalculateTotal runs afterwards, and the print methods later
                    // read the LightYellow back colour of column 1.
                    dataGridView1.DataSource = dv;

                    Set_Color_CalculateTotal();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the grid, the box and dt by ref to AmiGridView.Serch_New on each text change,
        /// except when the text is the placeholder.
        /// </summary>
        private void txtSerch_TextChanged(object sender, System.EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);          
            }
        }

        /// <summary>
        /// Switches the whole grid between editable and read-only on every cell entry. Only column
        /// 0 outside the last row can be edited, so the tick boxes stay usable while every other
        /// cell and the final row stay locked.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell;

                cell = dataGridView1.CurrentCell;
                int row_Count = dataGridView1.Rows.Count;
                int col_Index = cell.ColumnIndex;
                int row_index = cell.RowIndex;
                if (col_Index == 0 && (row_index != row_Count - 1))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty; the _1 handler below holds the reload code.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid on a user change only when FilterFlag is "T"; for any other value the
        /// change is ignored.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, System.EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages AgentWiseOutstanding.rpt in two passes over the ticked visible rows. With
        /// chkShowreference ticked, LightYellow rows go through
        /// Insert_DataFromReference_In_RptInvoice; all other ticked rows then go through
        /// Insert_AgentOutsatnding_In_RptInvoiceNew, and the viewer opens with the machine id. The
        /// ticks are left in place.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {

                string strAccount = "";
                int selectedRecord = 0;
                int iCount = dataGridView1.Rows.Count;
                // Delete_rpt_invoice is called once, before both insert passes.
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strAccount = "";
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < iCount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long iInvoiceNo = 0;
                            // Colours are compared by ToString, which gives Color [LightYellow]
                            // for the named colour. A cell set to the same shade as an ARGB value
                            // prints differently and does not match.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {

                                    iInvoiceNo = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strAccount = strAccount + iInvoiceNo.ToString() + ",";
                                    selectedRecord++;
                                }
                            }
                        }
                    }

                    // In the reference pass, the id list is trimmed and inserted only when some
                    // row matched; otherwise it is cleared.
                    if (selectedRecord > 0)
                    {
                        strAccount = strAccount.Substring(0, strAccount.Length - 1);
                        result = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strAccount);
                    }
                    else
                    {
                        strAccount = "";
                    }
                }

                // selectedRecord is not reset, so rows counted in the reference pass still count
                // in the check below. If only reference rows are ticked, the check passes,
                // strAccount stays empty, the second insert is skipped and the report opens with
                // the reference rows alone.
                strAccount = "";

                // Runs to Rows.Count, the last row included.
                for (int i = 0; i < iCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long iInvoiceNo = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                iInvoiceNo = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strAccount = strAccount + iInvoiceNo.ToString() + ",";
                                selectedRecord++;
                            }
                        }
                    }
                }

                if (selectedRecord <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                                                      MessageBoxIcon.Warning);
                    return;
                }

                if (strAccount.Length > 0)
                {
                    strAccount = strAccount.Substring(0, strAccount.Length - 1);
                    result = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strAccount, "");
                }
                else
                {
                    strAccount = "";
                }



                rptViewerCustomer frm = new rptViewerCustomer();
                frm.ReportName = "AgentWiseOutstanding.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;

                // Only item[0] is filled, with the machine id, while ParameterFieldCount is 3, as
                // in Print_InvoiceListdetail.
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();

                frm.Show();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows rptAgentWiseDueList.rpt for the ticked visible rows not coloured LightYellow.
        /// Their IM_Id list goes in strIds1 and the address choice in HeaderVisible, with no
        /// staging table; the ticks are cleared after the viewer opens.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                string strAccount = "";

                int iCount = dataGridView1.Rows.Count - 1;
                DateTime fromDate = amPeriod.FromDate;
                DateTime EndDate = amPeriod.ToDate;

                int j = 0;

                long[] SelectedAgent = new long[iCount];



                // Reference rows are skipped here whether or not chkShowreference is ticked.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long CR_Code = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                CR_Code = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                SelectedAgent[j] = CR_Code;
                                strAccount = strAccount + CR_Code.ToString() + ",";
                                j++;
                            }
                        }
                    }
                }
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                                                      MessageBoxIcon.Warning);
                    return;
                }

                // No length check is needed before trimming, since j > 0 means at least one id and
                // comma were added.
                strAccount = strAccount.Substring(0, strAccount.Length - 1);


                string blnAdress = "Y";
                if (ChkWithAddress.Checked)
                {
                    blnAdress = "Y";
                }
                else
                {
                    blnAdress = "N";
                }


                rptViewer frm = new rptViewer();

                frm.ReportName = "rptAgentWiseDueList.rpt";

                String Header = "From :  " + fromDate.ToShortDateString() + "   To :  " + EndDate.ToShortDateString();

                frm.ReportPath = Program.oGlobal.RptPath;


                List<AmisysItem> App = new List<AmisysItem>();

                App.Add(new AmisysItem("HeaderVisible", 0, blnAdress, 0));
                App.Add(new AmisysItem("strIds1", 0, strAccount, 0));

                frm.ParameterList = App;
                // Show is modeless, so the ticks below are cleared while the report window is
                // still open.
                frm.Show();

                int rowCount = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                for (int i1 = 0; i1 < rowCount; i1++)
                {
                    dataGridView1[0, i1].Value = 0;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Stages and shows AgentCustSummary.rpt or AgentSummary.rpt, chosen by the cmbPrintList
        /// text. It uses the same two-pass reference and normal staging as
        /// Print_AgentWiseOutstanding, but stops before the last grid row.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string prnList = cmbPrintList.Text.ToString();

                string strAccount = "";
                int selectedRecord = 0;

                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strAccount = "";
                int iCount = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < iCount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long iInvoiceNo = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    // Reference rows block the print only when the list text is
                                    // exactly Agent Summary; for other choices they are staged
                                    // like any ticked LightYellow row.
                                    if (prnList == "Agent Summary")
                                    {
                                        if (dataGridView1[5, i].Value != null)
                                        {
                                            if (dataGridView1[5, i].Value.ToString() == "reference")
                                            {
                                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK,
                                                                 MessageBoxIcon.Warning);
                                                return;
                                            }
                                        }
                                    }
                                    iInvoiceNo = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strAccount = strAccount + iInvoiceNo.ToString() + ",";
                                    selectedRecord++;
                                }
                            }
                        }
                    }

                    if (selectedRecord > 0)
                    {
                        strAccount = strAccount.Substring(0, strAccount.Length - 1);
                        result = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strAccount);
                    }
                    else
                    {
                        strAccount = "";
                    }
                }

                // As in Print_AgentWiseOutstanding, selectedRecord keeps its count from the
                // reference pass.
                strAccount = "";
                for (int i = 0; i < iCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long iInvoiceNo = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                iInvoiceNo = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strAccount = strAccount + iInvoiceNo.ToString() + ",";
                                selectedRecord++;
                            }
                        }
                    }
                }

                if (selectedRecord <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                                                      MessageBoxIcon.Warning);
                    return;
                }

                if (strAccount.Length > 0)
                {
                    strAccount = strAccount.Substring(0, strAccount.Length - 1);
                    // The text AgentWise CustList selects flag C here and AgentCustSummary.rpt
                    // below; any other text gives an empty flag and AgentSummary.rpt.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        result = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strAccount, "C");
                    }
                    else
                    {
                        result = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strAccount, "");
                    }
                }
                else
                {
                    strAccount = "";
                }



                rptViewerCustomer frm = new rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    frm.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    frm.ReportName = "AgentSummary.rpt";
                }
                frm.ReportPath = Program.oGlobal.RptPath;

                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();

                frm.Show();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Parameter-based counterpart of Print_AgentWiseCustSumary. It refuses reference rows for
        /// one list choice, collects the ticked visible non-LightYellow rows into strIds1 and opens
        /// AgentSummary1.rpt or AgentCustSummary1.rpt with rptViewer.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string prnList = cmbPrintList.Text.ToString();

                int iCount = dataGridView1.Rows.Count - 1;
                // The reference check runs only with chkShowreference ticked and does not look at
                // row colour.
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < iCount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                // String == is case-sensitive, so this check runs only for the
                                // exact text Agent summaryNew.
                                if (prnList == "Agent summaryNew")
                                {
                                    if (dataGridView1[5, i].Value != null)
                                    {
                                        if (dataGridView1[5, i].Value.ToString() == "reference")
                                        {
                                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK,
                                                             MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                DateTime fromDate = amPeriod.FromDate;
                DateTime EndDate = amPeriod.ToDate;

                int j = 0;

                long[] SelCustids = new long[iCount];
                string strAccount = "";


                // Unlike the reference check above, this loop runs to Rows.Count, the last row
                // included.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long iInvoiceNo = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                iInvoiceNo = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                SelCustids[j] = iInvoiceNo;
                                strAccount = strAccount + iInvoiceNo.ToString() + ",";
                                j++;
                            }
                        }
                    }
                }
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                                                      MessageBoxIcon.Warning);
                    return;
                }

                strAccount = strAccount.Substring(0, strAccount.Length - 1);



                string blnAdress = "Y";
                if (ChkWithAddress.Checked)
                {
                    blnAdress = "Y";
                }
                else
                {
                    blnAdress = "N";
                }


                rptViewer frm = new rptViewer();
                // Here the text Agent Summary picks AgentSummary1.rpt; every other text, AgentWise
                // CustList included, gives AgentCustSummary1.rpt.
                if (prnList == "Agent Summary")
                {
                    frm.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    frm.ReportName = "AgentCustSummary1.rpt";
                }

                String Header = "From :  " + fromDate.ToShortDateString() + "   To :  " + EndDate.ToShortDateString();

                frm.ReportPath = Program.oGlobal.RptPath;


                List<AmisysItem> App = new List<AmisysItem>();

                App.Add(new AmisysItem("HeaderVisible", 0, blnAdress, 0));
                App.Add(new AmisysItem("strIds1", 0, strAccount, 0));

                frm.ParameterList = App;
                frm.Show();

                int rowCount = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                for (int i1 = 0; i1 < rowCount; i1++)
                {
                    dataGridView1[0, i1].Value = 0;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any change of the box, on or off, resets the period to month-wise with the all-months
        /// entry and reloads; the box state itself is not read here.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid whenever the box flips; the print methods read the box again when they
        /// run.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction window modally for the double-clicked invoice, passing id, number,
        /// date, customer and bill amount from the current row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction frm = new ABM_6.Forms.Invoice.frmTranaction();

                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;

                int intRow1 = row.Index;
                // The last grid row, the same row kept out of ticking, returns without opening
                // anything.
                if (dataGridView1.Rows.Count - 1 == intRow1)
                {
                    return;
                }
                else
                {
                    long iid = Convert.ToInt64(dataGridView1["IM_Id", intRow1].Value.ToString());
                    frm.Id = iid;
                    frm.InvoiceNum = dataGridView1["IM_StrInvNo", intRow1].Value.ToString();
                    // Convert.ToDateTime parses the cell text with the current culture; text that
                    // does not parse throws into the catch, and the window is not shown.
                    frm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow1].Value.ToString());
                    frm.AccName = dataGridView1["CustName", intRow1].Value.ToString();
                    frm.Amt = dataGridView1["IM_BillAmt", intRow1].Value.ToString();
                    frm.TableName = "invoice_transaction";
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the chosen agent's email into AgentEmail, then reloads the grid for the new agent
        /// filter.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                // AgentEmail is cleared first, so choosing no agent (SelId 0) or an account
                // without an email leaves it empty.
                AgentEmail = "";
                long CR_Code1 = alstagent.SelId;
                if (CR_Code1 > 0)
                {
                    // This local dt hides the form field dt used by the search code, so the grid's
                    // table is untouched.
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(CR_Code1, ref dt);
                    // Rows[0] throws if the lookup returns no rows; the catch then skips
                    // Fill_InviceGridView and the old grid stays.
                    if (dt.Rows[0]["AD_Email"] != null && dt.Rows[0]["AD_Email"].ToString() != "")
                    {
                        AgentEmail = dt.Rows[0]["AD_Email"].ToString();
                    }
                }

                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets where and how large the agent list pops up, relative to gbWork, and which company
        /// object, section name and account group it is given.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
