/*
 * Handles the invoice list form's received-flag, agent commission, report printing and SMS
 * actions. Rows are chosen with the checkbox in grid column 0 and identified by the value in grid
 * column 2. The code here reads these columns directly in several places and also calls the
 * Get_Selected_* helpers. The resulting id or comma-separated id list goes to
 * Program.ObjInvoiceDL, after which the grid is patched or reloaded, a report opens in
 * rptViewerCustomer, or each invoice's message template is expanded and passed to Send_Message.
 * Each non-empty handler catches exceptions, shows the message and writes the same text to the
 * exception log.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ABM_6.Reports.Master;
using ABM6_Invoice.Defination;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Account;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceZALMEVEL : Form
    {
        /// <summary>
        /// The grid is refilled on a combo change only while FilterFlag is "T". With any other
        /// value, changing the selection does nothing here.
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if(FilterFlag == "T")
                    Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                // The log text is built from the form Name, the current method name from
                // reflection, the exception message and its Source. The same string is shown and
                // then written, so the user sees exactly what is logged.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Sets the received flag on one invoice. When Program.oGlobal.CurrentRowFlag is "T", the
        /// id comes from the checked rows through Get_Selected_Invoices, which also sets GvId by
        /// ref, and exactly one row must be checked. Otherwise the current row is used. After the
        /// update, Update_Fill_GridView reloads only that one row.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int i, SelCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelCount, ref GvId);

                    // Zero or several checked rows are rejected. All checkboxes are cleared and
                    // focus returns to column 0 of the current row, so the user starts the
                    // selection again.
                    if (SelCount > 1 || SelCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;

                    // The last grid row is skipped. In a 10-row grid the current index must be 0
                    // to 8; index 9 returns without updating.
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // Column 2 holds the id. long.Parse throws on an empty or non-numeric
                        // cell, and the catch below shows and logs the error.
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // Column 35 of row intRow supplies the flag value that Update_challan_RcvdFlag
                // stores for GvId.
                string strRecvdflag = dataGridView1[35, intRow].Value.ToString();

                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, strRecvdflag);

                MessageBox.Show("Record Update Successfully");
                Update_Fill_GridView(GvId, intRow);


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Digits and backspace are always accepted, and a hyphen only while the text has none yet.
        /// With "12", a '-' is allowed and gives "12-"; a second '-' is then dropped. Setting
        /// Handled to true discards the key.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (System.Char)Keys.Back)
                        e.Handled = true;
                    else
                        e.Handled = false;

                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (System.Char)Keys.Back && e.KeyChar != '-')
                        e.Handled = true;
                    else
                        e.Handled = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The tooltip text is set again each time the pointer hovers over the button.
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the percentage in txtAgnetCommPer to the checked invoices after a confirmation.
        /// The id list from Get_Selected_Invoices goes to Update_AgentComm. The grid is then
        /// patched locally in column 12 instead of being reloaded, so the shown value is the typed
        /// text.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow oSeldr = new DataGridViewRow();
                oSeldr = dataGridView1.CurrentRow;
                // If the grid has no current row, CurrentRow is null and reading Index throws,
                // which the catch reports. intRow is the form field that btnRCVD_Click also reads.
                intRow = oSeldr.Index;
                // Only an empty box or the exact text "0" is rejected here; text such as "0.0" or
                // "00" passes this check.
                if (txtAgnetCommPer.Text.Length == 0 || txtAgnetCommPer.Text == "0")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                int SelCount = 0;

                string tpInvoices = Get_Selected_Invoices(ref SelCount);

                if (SelCount > 0)
                {
                    DialogResult dlres;
                    dlres = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dlres)
                    {
                        case DialogResult.Yes:
                            double tAgentComm = 0;
                            tAgentComm = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                            Program.ObjInvoiceDL.Update_AgentComm(tpInvoices, tAgentComm);
                            MessageBox.Show("Update Record Saved Successfully .");
                            // The loop stops before the last row and changes only rows that are
                            // both checked and visible, so rows hidden in the grid keep their old
                            // value on screen.
                            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                            {
                                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                                {
                                    if ((dataGridView1.Rows[i].Visible) == true)
                                    {
                                        dataGridView1[12, i].Value = txtAgnetCommPer.Text.ToString();
                                    }

                                }
                            }
                            // After the reset to "0", a second click without typing a new value is
                            // rejected by the check above.
                            txtAgnetCommPer.Text = "0";
                            break;
                        case DialogResult.No:
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Digits, backspace and '.' are accepted, with no limit on how many dots are typed. The
        /// value is parsed only in BtnUpAComm_Click.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (System.Char)Keys.Back && e.KeyChar != '.')
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the agent commission form for the checked paid challans of the filtered agent. An
        /// agent must be chosen in alstagent, where SelId 0 means none. Get_Selected_PaidInvoices
        /// must also report no pending record among the selection. The challan ids, the agent id
        /// and DirectFlag "T" are set on frmAgentcommNew before it is shown as a child of this
        /// form's MDI parent.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow oSeldr = new DataGridViewRow();
                oSeldr = dataGridView1.CurrentRow;
                intRow = oSeldr.Index;

                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }

                int SelCount = 0;
                bool HavePendingRecord = false;

                string tpChallanIds = Get_Selected_PaidInvoices(ref SelCount, ref HavePendingRecord);

                if (SelCount > 0)
                {
                    // A single pending record among the checked rows blocks the whole action, even
                    // when the other rows are paid.
                    if (HavePendingRecord == true)
                    {
                        MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    DialogResult dlres;
                    dlres = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dlres)
                    {
                        case DialogResult.Yes:
                            UpdateAFlag = "F";
                            frmAgentcommNew frmAC = new frmAgentcommNew();
                            frmAC.DirectFlag = "T";
                            frmAC.strChallanId = tpChallanIds;
                            frmAC.AgentId = alstagent.SelId;
                            frmAC.MdiParent = this.MdiParent;
                            // Show is non-modal, so this form stays usable while the commission
                            // form is open.
                            frmAC.Show();

                            break;
                        case DialogResult.No:
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// All three radio-button click handlers call FillGV_ByRadioButton to reload the grid.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints or previews the detail report for the checked invoices. Delete_rpt_invoice(0)
        /// runs first, then Insert_Data_In_RptInvoice_Details with the list from
        /// Get_Selected_Invoices, so the report data is refilled before the report is opened.
        /// Afterwards every checkbox and Select All are cleared, in both print and preview modes.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int rowcount = 0;
                rowcount = dataGridView1.Rows.Count;
                string ReportName = "";
                List<long> lstInvno = new List<long>();
                DataGridViewRow oSeldr = new DataGridViewRow();
                oSeldr = dataGridView1.CurrentRow;
                // A null CurrentRow makes this line throw before any selection check is made.
                intRow = oSeldr.Index;
                int SelCount = 0;
                string tpInvoices = Get_Selected_Invoices(ref SelCount);
                if (SelCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ret = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(tpInvoices);

                var oForm = new rptViewerCustomer();
                {
                    oForm.ReportName = "InvoiceListDetail.rpt";
                    ReportName = "InvoiceListDetail.rpt";
                    oForm.ReportPath = Program.oGlobal.RptPath;
                    oForm.ParameterFieldCount = 3;
                    // The parameter array has ten slots, but only index 0 is filled, with
                    // Program.oGlobal.MacId, while ParameterFieldCount is set to 3.
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    // With preview unchecked, the static MyDirect_PrintToPrinter sends the report
                    // straight to the printer and oForm is never shown. With preview checked,
                    // oForm.item is filled and the viewer opens.
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        oForm.item[0] = Program.oGlobal.MacId.ToString();
                        oForm.Show();
                    }
                }

                // This clearing loop covers every row including the last, unlike the selection
                // loops that stop one row short.
                int updaterow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < updaterow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Runs the grid search when focus leaves the box, unless the box still holds the
        /// placeholder "type what you looking", and recalculates the totals after each search. An
        /// emptied box still differs from the placeholder, so Serch first runs with empty text; the
        /// placeholder is then put back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    Weldano.AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }
                if (txtSerch.Text.Length.Equals(0))
                    txtSerch.Text = "type what you looking";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only the checkbox column is editable. The whole grid is set read-only whenever the
        /// entered cell is outside column 0 or on the last row. For example, entering column 12 of
        /// row 3 makes the grid read-only, and entering column 0 of row 3 in a 10-row grid makes it
        /// editable again.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int rc = dataGridView1.Rows.Count;
                int c = currentCell.ColumnIndex;
                int r = currentCell.RowIndex;

                if (c != 0 || r == (rc - 1))
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Follows the same FilterFlag rule as cmbyesno_SelectedIndexChanged: the grid reloads only
        /// while the flag is "T".
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                    Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the agent-wise outstanding report for the checked, visible rows. Ids from column 2
        /// are joined with commas, the last row is skipped, and the trailing comma is removed;
        /// checked rows with ids 101 and 105 give "101,105". This report always opens in the
        /// viewer, whatever chkPrintPreview says.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {

                string Invoicenos = "";
                string tempInvno = "";
                string Invno = "";
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if ((dataGridView1.Rows[i].Visible) == true)
                        {
                            tempInvno = dataGridView1[2, i].Value.ToString();
                            string templQty = tempInvno + ",";
                            Invoicenos += templQty;
                        }
                    }
                }
                // An empty list means no row was both checked and visible, so the method stops
                // before the report table is touched.
                if (Invoicenos.Length > 0)
                {
                    Invno = Invoicenos.Remove(Invoicenos.Length - 1, 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Invoice");
                    return;
                }
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ret = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(Invno, "");
                rptViewerCustomer oForm = new rptViewerCustomer();
                {
                    oForm.ReportName = "AgentWiseOutstanding.rpt";
                    oForm.ReportPath = Program.oGlobal.RptPath;
                    oForm.ParameterFieldCount = 3;
                    oForm.item[0] = Program.oGlobal.MacId.ToString();
                    oForm.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the ids the same way as Print_AgentWiseOutstanding. Here cmbPrintList decides
        /// both the data flag and the report layout.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {

                string Invoicenos = "";
                string tempInvno = "";
                string Invno = "";
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if ((dataGridView1.Rows[i].Visible) == true)
                        {
                            tempInvno = dataGridView1[2, i].Value.ToString();
                            string templQty = tempInvno + ",";
                            Invoicenos += templQty;
                        }
                    }
                }
                if (Invoicenos.Length > 0)
                {
                    Invno = Invoicenos.Remove(Invoicenos.Length - 1, 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Invoice");
                    return;
                }
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // "AgentWise CustList" passes "C" and uses AgentCustSummary.rpt; any other text
                // passes "" and uses AgentSummary.rpt. Both tests read the same combo text, so the
                // data and the layout stay paired.
                if (cmbPrintList.Text == "AgentWise CustList")
                    ret = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(Invno, "C");
                else
                    ret = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(Invno, "");

                var oForm = new rptViewerCustomer();
                {
                    if (cmbPrintList.Text == "AgentWise CustList")
                        oForm.ReportName = "AgentCustSummary.rpt";
                    else
                        oForm.ReportName = "AgentSummary.rpt";

                    oForm.ReportPath = Program.oGlobal.RptPath;
                    oForm.ParameterFieldCount = 3;
                    oForm.item[0] = Program.oGlobal.MacId.ToString();
                    oForm.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Checking the box sets amPeriod to "MONTHWISE" before the reload; unchecking reloads with
        /// the period left as it was. Unlike the combo handlers, this reload does not depend on
        /// FilterFlag.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Sends one transport SMS per selected invoice. ReadAll_SelectedCustomerNum returns the
        /// invoices and fills lstAccount, and both lists are read at the same index, so entry n of
        /// lstAccount must belong to invoice n. Returns false when every invoice was processed, and
        /// true when nothing was checked, a mobile number is missing or an exception occurred.
        /// </summary>
        public bool sendSMS_LRNo(String SMSDesc)
        {
            try
            {
                bool retval = false;
                Int64 lrno;
                int totRow = dataGridView1.Rows.Count;
                string Invnofilter = "";
                int totalselect = 0;
                int grvlop = 0;
                // This scan includes the last row and ignores visibility, so checked rows hidden
                // in the grid are included too.
                for (; grvlop < totRow; grvlop++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, grvlop].Value) == true)
                    {
                        lrno = 0;
                        // Int64.Parse throws on an empty id cell; the catch then reports the error
                        // and the method returns true.
                        lrno = Int64.Parse(dataGridView1[2, grvlop].Value.ToString());
                        Invnofilter = Invnofilter + lrno.ToString() + ",";
                        totalselect++;
                    }
                }
                if (totalselect > 0)
                {
                    // Removes the trailing comma, so "12,15," becomes "12,15".
                    Invnofilter = Invnofilter.Substring(0, Invnofilter.Length - 1);
                }
                else
                {
                    Invnofilter = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (Invnofilter != "")
                {
                    objInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, Invnofilter);
                    grvlop = 0;
                    for (; grvlop < objInvoice.Count; grvlop++)
                    {
                        string pattern = SMSDesc;
                        string source = "";
                        string CustNumber = "";
                        if (lstAccount[grvlop].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[grvlop].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            CustNumber = lstAccount[grvlop].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // A missing number stops the whole run at that invoice. Messages already
                        // passed to Send_Message for earlier invoices stay sent.
                        if (CustNumber == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            retval = true;
                            return retval;
                        }
                        bool lpflag = pattern.Contains("@");
                        int abc = 0;
                        // Each pass copies the literal text up to the next '@' into source, then
                        // replaces one token. The loop ends only when pattern no longer contains
                        // '@'. A token that is not recognised, or a last '@' that is not exactly
                        // "@Cmpname.", is copied as written.
                        for (; lpflag; abc++)
                        {
                            string tempS = "";
                            int ind = pattern.IndexOf("@");
                            tempS = pattern.Substring(0, ind);
                            source = source + tempS;
                            pattern = pattern.Substring(ind);
                            int lstspace = pattern.IndexOf(" ");
                            // lstspace marks the end of the current token. It cannot be 0 because
                            // pattern starts with '@', so a value of -1 means the token runs to
                            // the end of the text.
                            if (lstspace > 0)
                            {

                                tempS = pattern.Substring(0, lstspace);
                                // Tokens are compared with ==, so they are case-sensitive and must
                                // be followed by a space. For example, "@Trana " is not replaced
                                // and is copied as written by the StartsWith branch below.
                                if (tempS == "@trana")
                                {
                                    source = source + objInvoice[grvlop].TransportName__IM_Transport.ToString() + " ";
                                    pattern = pattern.Substring(lstspace);
                                }
                                else if (tempS == "@L.R.No.")
                                {
                                    source = source + objInvoice[grvlop].LRNo__IM_LRNo.ToString() + ". ";
                                    pattern = pattern.Substring(lstspace);
                                }
                                else if (tempS == "@LRDate.")
                                {
                                    // The date is written as two-digit day, month and year
                                    // separated by hyphens, followed by ". ".
                                    source = source + objInvoice[grvlop].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    pattern = pattern.Substring(lstspace);
                                }
                                // After a replacement the rest keeps its leading space. A template
                                // ending in "@L.R.No. @Cmpname." with LR number 77 leaves "
                                // @Cmpname." and gives "77.  ~ " followed by Program.CmpName.
                                if (pattern == " @Cmpname.")
                                {
                                    pattern = "";
                                    source = source + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (pattern == "@Cmpname.")
                                {
                                    pattern = "";
                                    source = source + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // Any '@' text still at the front was not replaced. It is copied up to
                            // the next space, or to the end, and removed from pattern. Every pass
                            // therefore shortens pattern, so the loop ends.
                            if (pattern.StartsWith("@"))
                            {
                                source = source + (lstspace > 0 ? pattern.Substring(0, lstspace) : pattern);
                                pattern = lstspace > 0 ? pattern.Substring(lstspace) : "";
                            }
                            lpflag = pattern.Contains("@");
                        }
                        // Text after the last '@' token is appended unchanged.
                        source = source + pattern;

                        Send_Message(source, CustNumber, objInvoice[grvlop].InvNo__IM_InvNo.ToString());
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        public bool sendSMS_Due(String SMSDesc)
        {
            try
            {
                bool retval = false;
                Int64 lrno;
                int totRow = dataGridView1.Rows.Count;
                string Invnofilter = "";
                int totalselect = 0;
                int grvlop = 0;
                for (; grvlop < totRow; grvlop++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, grvlop].Value) == true)
                    {
                        lrno = 0;
                        lrno = Int64.Parse(dataGridView1[2, grvlop].Value.ToString());
                        Invnofilter = Invnofilter + lrno.ToString() + ",";
                        totalselect++;
                    }
                }
                if (totalselect > 0)
                {
                    Invnofilter = Invnofilter.Substring(0, Invnofilter.Length - 1);
                }
                else
                {
                    Invnofilter = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (Invnofilter != "")
                {
                    objInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, Invnofilter);
                    grvlop = 0;
                    for (; grvlop < objInvoice.Count; grvlop++)
                    {
                        string pattern = SMSDesc;
                        string source = SMSDesc;
                        string smscontent = "";
                        string CustNumber = "";
                        if (lstAccount[grvlop].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[grvlop].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            CustNumber = lstAccount[grvlop].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (CustNumber == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            retval = true;
                            return retval;
                        }
                        bool lpflag = source.Contains("@");
                        int abc = 0;
                        for (; lpflag; abc++)
                        {
                            string tempS = "";
                            int ind = source.IndexOf("@");
                            tempS = source.Substring(0, ind);
                            smscontent = smscontent + tempS;
                            source = source.Substring(ind);
                            int lstspace = source.IndexOf(" ");
                            if (lstspace > 0)
                            {
                                tempS = source.Substring(0, lstspace);
                                if (tempS == "@Invno")
                                {
                                    // The invoice number is sent with its prefix, e.g. prefix
                                    // "ZALMEVEL" and number 45 give "ZALMEVEL-45 ".
                                    smscontent = smscontent + objInvoice[grvlop].Prefix__IM_Prefix + "-" + objInvoice[grvlop].InvNo__IM_InvNo.ToString() + " ";
                                    source = source.Substring(lstspace);
                                }
                                else if (tempS == "@Invdate")
                                {
                                    // No space is added after the date, unlike the other tokens.
                                    // The space that followed the token stays at the front of
                                    // source and is copied on the next pass.
                                    smscontent = smscontent + objInvoice[grvlop].Date__IM_Date.ToString("dd-MM-yy");
                                    source = source.Substring(lstspace);
                                }
                                else if (tempS == "@invamt")
                                {
                                    smscontent = smscontent + objInvoice[grvlop].BillAmt__IM_BillAmt.ToString() + " ";
                                    source = source.Substring(lstspace);
                                }
                                // Right after a replacement the rest starts with a space, so this
                                // test does not match; "@Cmpname." is then caught by the else
                                // branch on the next pass. For example, "Bill @invamt due
                                // @Cmpname." with amount 500 gives "Bill 500  due  ~ " followed by
                                // Program.CmpName.
                                if (source == "@Cmpname.")
                                {
                                    source = "";
                                    smscontent = smscontent + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (source == "@Cmpname.")
                                {
                                    source = "";
                                    smscontent = smscontent + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (source.StartsWith("@"))
                            {
                                smscontent = smscontent + (lstspace > 0 ? source.Substring(0, lstspace) : source);
                                source = lstspace > 0 ? source.Substring(lstspace) : "";
                            }
                            lpflag = source.Contains("@");
                        }
                        smscontent = smscontent + source;

                        Send_Message(smscontent, CustNumber, objInvoice[grvlop].InvNo__IM_InvNo.ToString());
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_LRNo_Agent(String SMSDesc)
        {
            try
            {
                bool retval = false;
                Int64 lrno;
                int totRow = dataGridView1.Rows.Count;
                string Invnofilter = "";
                int totalselect = 0;
                int grvlop = 0;
                for (; grvlop < totRow; grvlop++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, grvlop].Value) == true)
                    {
                        lrno = 0;
                        lrno = Int64.Parse(dataGridView1[2, grvlop].Value.ToString());
                        Invnofilter = Invnofilter + lrno.ToString() + ",";
                        totalselect++;
                    }
                }
                if (totalselect > 0)
                {
                    Invnofilter = Invnofilter.Substring(0, Invnofilter.Length - 1);
                }
                else
                {
                    Invnofilter = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (Invnofilter != "")
                {
                    objInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAccount, Invnofilter);
                    grvlop = 0;
                    for (; grvlop < objInvoice.Count; grvlop++)
                    {
                        string pattern = SMSDesc;
                        string source = "";
                        string CustNumber = "";
                        if (lstAccount[grvlop].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[grvlop].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            CustNumber = lstAccount[grvlop].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (CustNumber == "")
                        {
                            // A missing agent number stops the run, as in the customer versions.
                            MessageBox.Show("Enter Agent Number First");
                            retval = true;
                            return retval;
                        }
                        bool lpflag = pattern.Contains("@");
                        int abc = 0;
                        for (; lpflag; abc++)
                        {
                            string tempS = "";
                            int ind = pattern.IndexOf("@");
                            tempS = pattern.Substring(0, ind);
                            source = source + tempS;
                            pattern = pattern.Substring(ind);
                            int lstspace = pattern.IndexOf(" ");
                            if (lstspace > 0)
                            {

                                tempS = pattern.Substring(0, lstspace);
                                // This test stands apart from the chain below. After @CustName is
                                // replaced, tempS still holds "@CustName", so none of the later
                                // tests match and each pass replaces at most one token.
                                if (tempS == "@CustName")
                                {
                                    source = source + objInvoice[grvlop].CustName.ToString() + " ";
                                    pattern = pattern.Substring(lstspace);
                                }
                                if (tempS == "@trana")
                                {
                                    source = source + objInvoice[grvlop].TransportName__IM_Transport.ToString() + " ";
                                    pattern = pattern.Substring(lstspace);
                                }
                                else if (tempS == "@L.R.No.")
                                {
                                    source = source + objInvoice[grvlop].LRNo__IM_LRNo.ToString() + ". ";
                                    pattern = pattern.Substring(lstspace);
                                }
                                else if (tempS == "@LRDate.")
                                {
                                    source = source + objInvoice[grvlop].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    pattern = pattern.Substring(lstspace);
                                }
                                if (pattern == " @Cmpname.")
                                {
                                    pattern = "";
                                    source = source + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (pattern == "@Cmpname.")
                                {
                                    pattern = "";
                                    source = source + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (pattern.StartsWith("@"))
                            {
                                source = source + (lstspace > 0 ? pattern.Substring(0, lstspace) : pattern);
                                pattern = lstspace > 0 ? pattern.Substring(lstspace) : "";
                            }
                            lpflag = pattern.Contains("@");
                        }
                        source = source + pattern;

                        Send_Message(source, CustNumber, objInvoice[grvlop].InvNo__IM_InvNo.ToString());
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
    }

}
