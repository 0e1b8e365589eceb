/*
 * Handles key filtering, agent commission actions, search, row viewing and report printing for the
 * invoice list grid on this form. Rows are selected through the check cell in column 0 of
 * dataGridView1. The print methods join the IM_Id values of checked rows into a comma-separated id
 * string. They pass it to an rptViewer together with flags read from this form's checkboxes and
 * combos. Each print then takes one delivery route: email when chkEmail is checked, a saved PDF
 * for WhatsApp when chkWhatsapp is checked, otherwise on-screen viewing. Every method except
 * txtSerch_TextChanged and Print_Invoice1 catches exceptions, shows the built message and writes
 * it to the exception log.
 */
namespace ABM_6.Forms.GInvoice
{
    using Weldano;
    using ObbeNix;
    using AmisysPeriodL;
    using CrystalDecisions.CrystalReports.Engine;
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using ABM_6.Forms.Invoice;
    using ClassLibrary1;
    using ABM_6.Reports.Master;

    public partial class frmGInvoiceRESList : System.Windows.Forms.Form
    {
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Once the text already holds a hyphen, only digits and Backspace pass, so only
                // one hyphen can be typed. For example, with '12-' in the box a further '-' is
                // dropped, while '3' is accepted.
                if (txtInvoiceNo.Text.Contains("-") == true)
                {
                    // Codes 48 to 57 are the characters '0' to '9' and (Char)8 is Backspace.
                    // Setting Handled to true discards the key so it never reaches the box.
                    if ((int)e.KeyChar >= 48 && (int)e.KeyChar <= 57 || e.KeyChar == (Char)8)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    // With no hyphen in the text yet, a hyphen is accepted along with digits and
                    // Backspace.
                    if ((int)e.KeyChar >= 48 && (int)e.KeyChar <= 57 || e.KeyChar == (Char)8 || e.KeyChar == '-')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception v)
            {
                // The message joins the form name, the running method name taken by reflection,
                // and the exception's message and source. It is shown to the user and then written
                // through the global log object. LogMessage is a form field, so it keeps the last
                // error text after this handler returns.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + v.Message + " Source : " + v.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Update Comm Tooltip
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip text is set again on every hover rather than once at load time.
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception v)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + v.Message + " Source : " + v.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Update Comm Btn
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                // The new row object is replaced at once by CurrentRow. When the grid has no
                // current cell CurrentRow is null, the Index read throws, and the catch block
                // reports it before any check below runs.
                DataGridViewRow xRow = new DataGridViewRow();
                xRow = dataGridView1.CurrentRow;
                // The current row index is kept in the form-level intRow field.
                intRow = xRow.Index;

                // An empty percentage box stops here before the selection is even examined. A
                // value such as '0' passes this test.
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                string strChallanId = "";
                int intCntChallan = 0;

                // Get_Selected_Invoices returns the selected ids as one string and reports through
                // intCntChallan how many it found. A count of zero or less stops the update.
                strChallanId = Get_Selected_Invoices(ref intCntChallan);
                if (intCntChallan <= 0)
                {

                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Only a Yes answer writes anything. No leaves both the stored data and the grid
                // as they were.
                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:


                        double dblCommNew = 0;
                        int i = 0;
                            dblCommNew = Convert.ToDouble(txtAgnetCommPer.Text.ToString());


                            // The data layer receives the id string and the parsed percentage. The
                            // grid cells below are updated only if this call returns without
                            // throwing.
                            Program.ObjInvoiceDL.Update_AgentComm(strChallanId, dblCommNew);

                        MessageBox.Show("Update Record Saved Successfully .");

                        // The loop stops one short of Rows.Count and so skips the last row, which
                        // dataGridView1_CellEnter also keeps read-only. Only rows that are both
                        // checked and visible get the new value.
                        for (i = 0; i < (dataGridView1.Rows.Count - 1); i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // The cell receives the typed text, not the parsed double, so
                                    // the grid shows exactly what was entered.
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }

                        // The box is reset to '0' rather than emptied. A second click without new
                        // input therefore passes the empty check and applies 0.
                        txtAgnetCommPer.Text = "0";
                        break;

                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception v)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + v.Message + " Source : " + v.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// txtAgnetCommPer _keyPress
        /// </summary>
		private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((int)e.KeyChar >= 48 && (int)e.KeyChar <= 57 || e.KeyChar == (Char)8 || e.KeyChar == '.'))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception v)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + v.Message + " Source : " + v.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// btnGenerateComm
        /// </summary>
		private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                // The current row is fetched as in BtnUpAComm_Click. A null CurrentRow makes the
                // Index read throw into the catch block.
                DataGridViewRow xRow = new DataGridViewRow();
                xRow = dataGridView1.CurrentRow;
                intRow = xRow.Index;

                // A SelId of zero stops the action with a request to filter by an agent. The agent
                // id checked here is the one later handed to the commission form.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstagent.Focus();
                    return;
                }

                string strChallanId = "";
                int intCntChallan = 0;
                bool blncntUnPaid = false;

                // The returned string holds the selected ids and intCntChallan their count.
                // blncntUnPaid is then tested as the signal that the selection includes a record
                // that is not paid.
                strChallanId = Get_Selected_PaidInvoices(ref intCntChallan, ref blncntUnPaid);
                int inlngth = strChallanId.Length;

                // A count of zero or less is tested first, so an empty selection never reaches the
                // paid check.
                if (intCntChallan <= 0)
                {

                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // A set flag blocks the whole action, even when most of the selected rows pass.
                if (blncntUnPaid == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        // UpdateAFlag is a form field and is set to 'F' just before the commission
                        // form opens.
                        UpdateAFlag = "F";

                        // The commission form opens modeless inside the same MDI parent, so this
                        // method returns at once. It receives DirectFlag 'T', the id string and
                        // the agent id as its inputs.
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
            catch (Exception v)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + v.Message + " Source : " + v.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Print invoice details list
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds = "";
                int i = 0;
                // gridcnt leaves out the last grid row. The first loop below uses it as its bound.
                int gridcnt = dataGridView1.Rows.Count - 1;

                // This first pass rejects the whole print if any checked, visible row holds
                // 'reference' in column 5. A null cell in that column is skipped rather than
                // compared.
                for (i = 0; i < gridcnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK,
                                               MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }

                //Get From Period 
                DateTime dteFromDate = amPeriod.FromDate;

                //Get To Period 
                DateTime dteToDate = amPeriod.ToDate;


                int p = 0;

                long[] bx = new long[gridcnt];

                // This pass runs over every row, including the last, and collects the IM_Id of
                // each checked, visible row. For example, checked visible rows with ids 12 and 40
                // build '12,40,', and p ends at 2.
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // long.Parse throws on an empty or non-numeric IM_Id value, and the
                            // catch block then reports it.
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + lngId.ToString() + ",";
                            bx[p] = lngId;
                            p++;
                        }

                    }

                }

                // A zero p means no row was both checked and visible, so nothing is sent to the
                // viewer.
                if (p <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                                                    MessageBoxIcon.Exclamation);
                    return;
                }

                // The trailing comma is cut, so '12,40,' becomes '12,40'. Because p is at least
                // one here, the string is never empty at this point.
                if (strIds.Length > 0)
                    strIds = strIds.Substring(0, strIds.Length - 1);

                // AddressFlag mirrors ChkWithAddress as 'Y' or 'N' and is passed to the report as
                // HeaderVisible.
                string AddressFlag = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    AddressFlag = "Y";
                }
                else
                {
                    AddressFlag = "N";
                }

                // PaymentDaysFlag mirrors chkWithPymtDays the same way and is passed as
                // PymtDaysFlag.
                string PaymentDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    PaymentDaysFlag = "Y";
                }
                else
                {
                    PaymentDaysFlag = "N";
                }

                rptViewer frm = new rptViewer();
                // report path
                frm.ReportName = "rptInvoiceDetailsList.rpt";
                // The header shows the period from amPeriod using ToShortDateString, so its date
                // format follows the current culture.
                string stHeadername = "From :  " + dteFromDate.ToShortDateString() + "   To :  " + dteToDate.ToShortDateString();
                frm.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> plist = new List<AmisysItem>();
                plist.Add(new AmisysItem("HeaderVisible", 0, AddressFlag, 0));
                plist.Add(new AmisysItem("strIds1", 0, strIds.ToString(), 0));
                plist.Add(new AmisysItem("PymtDaysFlag", 0, PaymentDaysFlag, 0));
                // OrderBy is fixed at 'D' for this report, while Print_GSTSummary takes it from
                // cmbOrderBy.
                plist.Add(new AmisysItem("OrderBy", 0, "D", 0));
                plist.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                plist.Add(new AmisysItem("Header", 0, stHeadername, 0));

                frm.ParameterList = plist;

                // The else-if order means email is used whenever chkEmail is checked, even if
                // chkWhatsapp is checked too. Load_Function is called for both email and WhatsApp,
                // and Show only for plain viewing.
                if (chkEmail.Checked == true)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string strFileName = "";
                    SaveFileDialog dlg = new SaveFileDialog();
                    dlg.Title = @"Save PDF Files";

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // ".pdf" is added when the chosen name lacks it. If the dialog is
                        // cancelled, nothing is sent.
                        strFileName = dlg.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? dlg.FileName : dlg.FileName + ".pdf";

                    }
                    else
                    {
                        // Returning here also skips the reset below, so the user's checked rows
                        // stay selected.
                        return;
                    }
                    frm.FileName = strFileName;
                    frm.blnwhatapp = true;
                    frm.ToNumber = WhatsAppNo;
                    frm.Load_Function();
                }
                else
                {
                    frm.Show();
                }
                // After delivery, the select-all box is cleared and every row's check cell is set
                // to 0, the last row included.
                chkSelectAll.Checked = false;

                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // The value 0 reads back as false through Convert.ToBoolean, which is how the
                    // selection loops test this cell.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception v)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + v.Message + " Source : " + v.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// print_GSTSummary
        /// </summary>
		public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                int gridcnt = dataGridView1.Rows.Count - 1;

                //Get From Period 
                DateTime dteFromDate = amPeriod.FromDate;

                //Get To Period 
                DateTime dteToDate = amPeriod.ToDate;

                int p = 0;
                int i = 0;
                // Unlike Print_InvoiceListdetailNew, there is no 'reference' check here. The ids
                // of checked, visible rows are joined in the same way, over every row including
                // the last.
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // A non-numeric or empty IM_Id makes long.Parse throw into the catch
                            // block, and the report is not opened.
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + lngId.ToString() + ",";
                            p++;
                        }

                    }

                }

                if (p <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                                                    MessageBoxIcon.Exclamation);
                    return;
                }

                // The trailing comma is removed, so for ids 7 and 9 the string '7,9,' becomes
                // '7,9'.
                if (strIds.Length > 0)
                    strIds = strIds.Substring(0, strIds.Length - 1);

                string AddressFlag = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    AddressFlag = "Y";
                }
                else
                {
                    AddressFlag = "N";
                }

                // Any cmbOrderBy text other than exactly 'Date' maps to 'N'.
                string strOrderByFlag = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    strOrderByFlag = "D";
                }
                else
                {
                    strOrderByFlag = "N";
                }

                // The report file is chosen by the exact text of cmbPrintList. Text matching none
                // of the listed names leaves ReportName unset on the viewer.
                rptViewer frm = new rptViewer();
                // report path

                if (cmbPrintList.Text == "GST Summary")
                {
                    frm.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    frm.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    frm.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    frm.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    frm.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    frm.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    frm.ReportName = "rptSalesGSTSummary1.rpt";
                }

                // The header is built from the amPeriod dates exactly as in the detail list.
                string stHeadername = "From :  " + dteFromDate.ToShortDateString() + "   To :  " + dteToDate.ToShortDateString();
                frm.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> plist = new List<AmisysItem>();
                plist.Add(new AmisysItem("HeaderVisible", 0, AddressFlag, 0));
                plist.Add(new AmisysItem("strIds1", 0, strIds.ToString(), 0));
                plist.Add(new AmisysItem("OrderBy", 0, strOrderByFlag, 0));
                plist.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                plist.Add(new AmisysItem("Header", 0, stHeadername, 0));
                // Besides the header, this report also receives the raw from and to dates as
                // separate short date strings.
                plist.Add(new AmisysItem("FromDate", 0, dteFromDate.ToShortDateString(), 0));
                plist.Add(new AmisysItem("ToDate", 0, dteToDate.ToShortDateString(), 0));
                // SubHeader carries the cmbRegisterd text, unless '--ALL--' is chosen, in which
                // case an empty string is sent.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    plist.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    plist.Add(new AmisysItem("SubHeader", 0, "", 0));
                }

                frm.ParameterList = plist;

                // Delivery follows the same order as the detail list: email, then WhatsApp, then
                // on-screen view.
                if (chkEmail.Checked == true)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();

                }
                else if (chkWhatsapp.Checked == true)
                {
                    string strFileName = "";
                    SaveFileDialog dlg = new SaveFileDialog();
                    dlg.Title = @"Save PDF Files";

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        strFileName = dlg.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? dlg.FileName : dlg.FileName + ".pdf";

                    }
                    else
                    {
                        // A cancelled save dialog returns before the selection reset, so the
                        // checked rows remain checked.
                        return;
                    }
                    frm.FileName = strFileName;
                    frm.blnwhatapp = true;
                    frm.ToNumber = WhatsAppNo;
                    frm.Load_Function();

                }
                else
                {
                    frm.Show();
                }
                // The selection is cleared only after the report has been handed over.
                chkSelectAll.Checked = false;

                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception v)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + v.Message + " Source : " + v.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// txtSerch_Leave
        /// </summary>
		private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // When the box is left empty, the placeholder text is restored and the grid is
                // rebound to a fresh DataView over the whole dt table, which drops any search
                // filter. Set_Color_CalculateTotal then runs again for the rebound rows.
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the text here fires txtSerch_TextChanged. The placeholder check in
                    // that handler keeps this from starting a search.
                    txtSerch.Text = "type what you looking";
                    DataView DV;
                    DV = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = DV;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception v)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + v.Message + " Source : " + v.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// txtSerch_TextChanged
        /// </summary>

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The placeholder text is skipped, so restoring it does not filter the grid. Any other
            // text goes to AmiGridView.Serch_New with the grid, the box and the table passed by
            // reference. This handler has no catch block, so an exception passes to the caller.
            if (txtSerch.Text != "type what you looking")
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
        }

        /// <summary>
        /// dataGridView1_CellEnter
        /// </summary>
		private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // CurrentCell is the cell just entered. Its column and row decide whether the grid
                // accepts edits.
                DataGridViewCell xcell = dataGridView1.CurrentCell;
                int intGridRowCount = dataGridView1.Rows.Count;

                int intCellColumnIndex = xcell.ColumnIndex;
                int intCellRowIndex = xcell.RowIndex;

                // Only the check column (index 0) is editable, and only on rows above the last.
                // Every other cell makes the whole grid read-only; for example, entering column 3
                // of row 0, or column 0 of the final row, both set ReadOnly to true.
                if (intCellColumnIndex == 0)
                {
                    if (intCellRowIndex == intGridRowCount - 1)
                    {
                        dataGridView1.ReadOnly = true;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = false;
                    }
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception v)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + v.Message + " Source : " + v.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only when FilterFlag is 'T'. Other values leave the grid as
                // it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception v)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + v.Message + " Source : " + v.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The period is forced to month-wise with all months selected before the grid is
                // refilled.
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception v)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + v.Message + " Source : " + v.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Toggling the reference checkbox simply refills the grid.
                Fill_InviceGridView();
            }
            catch (Exception v)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + v.Message + " Source : " + v.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// dataGridView1_DoubleClick
        /// </summary>

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The transaction form is created before the row checks, so it is built even when
                // the click is ignored.
                frmTranaction f = new frmTranaction();
                DataGridViewRow xRow = new DataGridViewRow();
                xRow = dataGridView1.CurrentRow;
                int intRow = xRow.Index;

                // Double-clicking the last row does nothing. The same row is excluded from editing
                // and from the selection loops.
                if ((dataGridView1.Rows.Count - 1) == intRow)
                {
                    return;
                }

                // Each value is read from a named grid column. A null cell in any of them throws
                // into the catch block before the form is shown.
                Int64 intSarId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                f.Id = intSarId;
                f.InvoiceNum = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // The date is turned to text and parsed again, so the parse follows the current
                // culture's date format.
                f.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                f.AccName = dataGridView1["CustName", intRow].Value.ToString();
                f.Amt = dataGridView1["IM_BillAmt", intRow].Value.ToString();
                // The form receives a fixed table name along with the row's id, number, date,
                // customer name and amount.
                f.TableName = "invoice_transaction";
                f.StartPosition = FormStartPosition.CenterParent;
                // The transaction form opens modally, centred on this form, so this handler waits
                // until it is closed.
                f.ShowDialog();

            }
            catch (Exception v)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + v.Message + " Source : " + v.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Agent_changed
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                // Any change of agent refills the grid, which changes the selection used by
                // btnGenerateComm_Click.
                Fill_InviceGridView();
            }
            catch (Exception v)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + v.Message + " Source : " + v.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Agent_ShowList
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                // The list is placed at fixed offsets from gbWork's location, 430 to the right and
                // 96 down.
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                // The list gets the company object, a fixed section name and the agent group
                // number from the global settings.
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception v)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + v.Message + " Source : " + v.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Print Invoice
        /// </summary>

        public void Print_Invoice1(string strFlag)
        {
            // intGridRowCount excludes the last grid row, so only rows above it can be collected.
            int intGridRowCount = dataGridView1.Rows.Count - 1;
            long lngChallanId = 0;
            int intCheckCount = 0;
            string strChallanId = "";
            string InvoiceIds = "";

            List<long> bx = new List<long>();

            // Checked rows are collected without a visibility test, unlike the list reports. A
            // checked row that is hidden by a filter is still printed.
            for (int i = 0; i < intGridRowCount; i++)
            {
                lngChallanId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    lngChallanId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strChallanId = strChallanId + lngChallanId.ToString() + ",";
                    intCheckCount++;
                }
            }

            // With nothing checked, only the message is shown. The else branch holds all of the
            // printing work.
            if (intCheckCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // The trailing comma is removed. At least one id exists here, so the string is
                // never empty.
                strChallanId = strChallanId.Substring(0, strChallanId.Length - 1);


                string ItemType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                // The type dialog is modal. Once it closes, its item, Ids and ReportNameInvoice
                // values are read into the itemType, InvoiceIds and ReportNameInvoice fields.
                frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();

                frm.SectionName = "DBSalesGInvoiceList";

                // InvoiceFlag is '0' for 'Invoice' and otherwise the last character of strFlag.
                // For example, 'Invoice2' gives '2'.
                if (strFlag == "Invoice")
                    frm.InvoiceFlag = "0";
                else
                    frm.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                
                frm.ShowDialog();
                itemType = frm.item;
                InvoiceIds = frm.Ids;
                ReportNameInvoice = frm.ReportNameInvoice;
                // An empty item from the dialog ends the method without printing.
                if (itemType.Length == 0)
                {
                    return;
                }
                int len = itemType.Length;

                        string ADDress = "N";

                        if (ChkWithAddress.Checked == true)
                        {
                            ADDress = "Y";
                        }
                        else
                        {
                            ADDress = "N";
                        }

                        // The first viewer always uses the first name in ReportNameInvoice.
                        rptViewer f = new rptViewer();
                        f.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                        // RptFileName equals the first name unless a second name exists. For
                        // example, {'A','B'} gives 'A.rpt' against 'B.rpt', so the two-report
                        // branch runs; {'A','A'} prints once.
                        string RptFileName = ReportNameInvoice[0].ToString() + ".rpt";
                        if (ReportNameInvoice.Length > 1)
                        {
                            RptFileName = ReportNameInvoice[1].ToString() + ".rpt";
                        }

                        // DMFactor comes from the MaxCounter1 key in the company INI section,
                        // falling back to '20' when the key is missing.
                        string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
                                                        "MaxCounter1", "20");

                    // Matching names produce one report. Otherwise the first report is delivered
                    // and a second viewer is built for ReportNameInvoice[1].
                    if(RptFileName == f.ReportName)
                    {
                        f.ReportPath = Program.oGlobal.RptPath;

                        if (chkPrintPreview.Checked == false)
                        {
                            // With preview unchecked, DirectPrint is set to 'T'. With preview
                            // checked, the property is left untouched.
                            f.DirectPrint = "T";
                        }

                        List<AmisysItem> list1 = new List<AmisysItem>();
                        list1.Add(new AmisysItem("HeaderVisible", 0, ADDress, 0));
                        list1.Add(new AmisysItem("strIds1", 0, strChallanId, 0));
                        list1.Add(new AmisysItem("strIds2", 0, InvoiceIds.ToString(), 0));
                        list1.Add(new AmisysItem("DMFactor", 0, DMFactor.ToString(), 0));
                        list1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                        list1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                        // State and StateCode are fixed literals, identical in every branch of
                        // this method.
                        list1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                        list1.Add(new AmisysItem("StateCode", 0, "24", 0));
                        list1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                        f.ParameterList = list1;

                        // Delivery takes the same email, then WhatsApp, then view order as the
                        // list reports.
                        if (chkEmail.Checked == true)
                        {
                            f.blnmail = true;
                            f.ToEmail = MailId;
                            f.Load_Function();
                        }
                        else if (chkWhatsapp.Checked == true)
                        {
                            string strFileName = "";
                            SaveFileDialog dlg = new SaveFileDialog();
                            dlg.Title = @"Save PDF Files";

                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                strFileName = dlg.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? dlg.FileName : dlg.FileName + ".pdf";

                            }
                            else
                            {
                                // Cancelling the save dialog ends the method with nothing
                                // delivered.
                                return;
                            }
                            f.FileName = strFileName;
                            f.blnwhatapp = true;
                            f.ToNumber = WhatsAppNo;
                            f.Load_Function();
                        }
                        else
                        {
                            f.Show();
                        }
                    }
                    else
                    {
                        // This branch runs when a second, different report name exists, and it
                        // first delivers the first report.
                        f.ReportPath = Program.oGlobal.RptPath;

                        if (chkPrintPreview.Checked == false)
                        {
                            f.DirectPrint = "T";
                        }

                        // The INI key is read again here and gives the same value as the earlier
                        // read.
                        DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
                                                        "MaxCounter1", "20");

                        List<AmisysItem> list1 = new List<AmisysItem>();
                        list1.Add(new AmisysItem("HeaderVisible", 0, ADDress, 0));
                        list1.Add(new AmisysItem("strIds1", 0, strChallanId, 0));
                        list1.Add(new AmisysItem("strIds2", 0, InvoiceIds.ToString(), 0));
                        list1.Add(new AmisysItem("DMFactor", 0, DMFactor.ToString(), 0));
                        list1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                        list1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                        list1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                        list1.Add(new AmisysItem("StateCode", 0, "24", 0));
                        list1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                        f.ParameterList = list1;

                        if (chkEmail.Checked == true)
                        {
                            f.blnmail = true;
                            f.ToEmail = MailId;
                            f.Load_Function();
                        }
                        else if (chkWhatsapp.Checked == true)
                        {
                            string strFileName = "";
                            SaveFileDialog dlg = new SaveFileDialog();
                            dlg.Title = @"Save PDF Files";

                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                strFileName = dlg.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? dlg.FileName : dlg.FileName + ".pdf";

                            }
                            else
                            {
                                // A cancel in the first save dialog returns before the second
                                // report is built.
                                return;
                            }
                            f.FileName = strFileName;
                            f.blnwhatapp = true;
                            f.ToNumber = WhatsAppNo;
                            f.Load_Function();
                        }
                        else
                        {
                            f.Show();
                        }

                        //--------------------------------------------------------

                        f = new rptViewer();
                        // The second report uses a fresh viewer, with the same parameter values
                        // rebuilt from scratch.
                        f.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                        
                        f.ReportPath = Program.oGlobal.RptPath;

                        if (chkPrintPreview.Checked == false)
                        {
                            f.DirectPrint = "T";
                        }

                        // DMFactor is read again from the same key, so both reports get the same
                        // factor.
                        DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
                                                        "MaxCounter1", "20");

                        list1 = new List<AmisysItem>();
                        list1.Add(new AmisysItem("HeaderVisible", 0, ADDress, 0));
                        list1.Add(new AmisysItem("strIds1", 0, strChallanId, 0));
                        list1.Add(new AmisysItem("strIds2", 0, InvoiceIds.ToString(), 0));
                        list1.Add(new AmisysItem("DMFactor", 0, DMFactor.ToString(), 0));
                        list1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                        list1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                        list1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                        list1.Add(new AmisysItem("StateCode", 0, "24", 0));
                        list1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                        f.ParameterList = list1;

                        if (chkEmail.Checked == true)
                        {
                            f.blnmail = true;
                            f.ToEmail = MailId;
                            f.Load_Function();
                        }
                        else if (chkWhatsapp.Checked == true)
                        {
                            string strFileName = "";
                            SaveFileDialog dlg = new SaveFileDialog();
                            dlg.Title = @"Save PDF Files";

                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                strFileName = dlg.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? dlg.FileName : dlg.FileName + ".pdf";

                            }
                            else
                            {
                                // Cancelling the second save dialog leaves the first report
                                // already sent or shown. Only the second report is skipped.
                                return;
                            }
                            f.FileName = strFileName;
                            f.blnwhatapp = true;
                            f.ToNumber = WhatsAppNo;
                            f.Load_Function();
                        }
                        else
                        {
                            // In view mode both reports end up open on screen at the same time.
                            f.Show();
                        }
                    }
            }
        }

    }
}
