/*
 * Event handlers and print routines for an invoice list grid, where a row counts as selected when
 * its column 0 checkbox is true and the row is visible. Commission actions either write a typed
 * percentage to the selected invoices and mirror it into the grid, or open a commission form for
 * the paid invoices of the filtered agent. The report routines come in two styles: one calls the
 * invoice data layer with the selected ids and then opens `rptViewerCustomer` with the machine id
 * as its first value; the other passes a comma-separated `IM_Id` list and option flags straight to
 * `rptViewer` as named parameters. The handlers share form state such as `dataGridView1`, the
 * table `dt`, `intRow`, `LogMessage`, `AgentEmail` and `UpdateAFlag`, and most refreshes go
 * through `Fill_InviceGridView`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM_6.Forms.GInvoice;
using ABM_6.Reports.Master;
using ABM_6.Forms.Order;
using ABM_6.Forms.Voucher;
using ABM_6.Forms.Complaint;




using ABM_6.Reports.Master;

using ABM_6.Forms;



using ObbeNix;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceEVRARAList : Form
    {
        /// <summary>
        /// Writes the percentage in `txtAgnetCommPer` to every selected invoice, then copies the
        /// same text into the `IM_AgentCommPer` cell of each checked, visible row so the grid
        /// matches the data without a reload.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow oDtatGirdViewr = new DataGridViewRow();
                // `intRow` keeps the current row index for the rest of the form; if there is no
                // current row, `Index` throws and the catch block reports it before any validation
                // runs.
                oDtatGirdViewr = dataGridView1.CurrentRow;
                intRow = oDtatGirdViewr.Index;
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                string invids; int tvalue = 0;
                // The helper returns the selection as a string and reports a count through
                // `tvalue`; a count of zero or less is treated as no selection.
                invids = Get_Selected_Invoices(ref tvalue);
                if (tvalue <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult result;
                result = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:

                       
                        double tDiscPer = 0;
                        tDiscPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        // The data layer update runs before the grid loop, so the grid is only
                        // changed after the call returns without throwing.
                        Program.ObjInvoiceDL.Update_AgentComm(invids, tDiscPer);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // The loop stops one short of `Rows.Count`, so the last grid row is never
                        // updated, matching the rule in `dataGridView1_CellEnter` that keeps that
                        // row's checkbox read-only.
                        for (Int32 i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {

                                if (dataGridView1.Rows[i].Visible)
                                {
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // Resetting to "0" rather than "" means a second click passes the empty
                        // check and applies a zero percentage unless the user types a new value.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }

            }
            catch (Exception ex)
            {
                // Every catch block in this file follows this pattern: it builds one line from the
                // form name, the running method name taken by reflection, the exception message
                // and its source, shows it to the user and writes it to the exception log, so no
                // exception escapes an event handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Accepts only the digits '0' to '9' (codes 48 to 57), backspace (8) and the
                // period (46); any other key is marked handled so it never reaches the text box.
                // Pasted text is not filtered by this handler.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    e.Handled = true;
                else
                    e.Handled = false;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the commission form for the selected invoices of one agent. It requires an agent
        /// filter and a selection made up only of paid invoices.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow oDtatGirdViewr = new DataGridViewRow();
                oDtatGirdViewr = dataGridView1.CurrentRow;
                intRow = oDtatGirdViewr.Index;

                // A `SelId` of 0 means no agent is picked in `alstagent`; the commission form
                // needs a single `AgentId`, so the action stops here.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }


                string invids; int tvalue = 0;
                Boolean isAnyUnpaidInvoice = false;
                // Besides the selection string and count, this helper sets `isAnyUnpaidInvoice`
                // through its ref argument; both outputs are checked below, count first, so an
                // empty selection gets the "select any records" message rather than the paid-only
                // one.
                invids = Get_Selected_PaidInvoices(ref tvalue, ref isAnyUnpaidInvoice);
                var lentgh = invids.Length;
                if (tvalue <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (isAnyUnpaidInvoice == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult result;
                result = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        // `UpdateAFlag` is set to "F" before the new form opens, so the value is
                        // already in place while that form is live.
                        UpdateAFlag = "F";
                        // The form opens modelessly as a child of this form's MDI parent, so this
                        // handler returns at once and the grid is not refreshed after commission
                        // is generated.
                        new ABM_6.Forms.Invoice.frmAgentcommNew()
                        {
                            DirectFlag = "T",
                            strChallanId = invids,
                            AgentId = alstagent.SelId,
                            MdiParent = this.MdiParent

                        }.Show();
                        break;
                    case DialogResult.No:
                        break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Prints the detail invoice report. Any selected row marked "reference" in column 5 blocks
        /// printing, then the selected invoices go to the data layer and the report is sent
        /// straight to the printer or shown in a preview, depending on `chkPrintPreview`.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                Int32 rows = dataGridView1.Rows.Count;

                String strIds = "";
                System.Collections.Generic.List<long> lstId = new System.Collections.Generic.List<long>();

                DataGridViewRow oDtatGirdViewr = new DataGridViewRow();
                oDtatGirdViewr = dataGridView1.CurrentRow;
                intRow = oDtatGirdViewr.Index;

                string tInvStrIds;
                int tRecCnt = 0; int i = 0;
                // This first pass only validates. It returns on the first checked, visible row
                // whose column 5 text is exactly "reference", before any data layer call, so
                // nothing is written for a blocked selection.
                for (i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {

                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                tInvStrIds = Get_Selected_Invoices(ref tRecCnt);
                if (tRecCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // `Delete_rpt_invoice(0)` is called, and then `Insert_Data_In_RptInvoice_Details`
                // with the selected id string. The report is opened only after both calls, and the
                // machine id is passed as its first value in both print modes.
                Int32 tValue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                tValue = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(tInvStrIds);
                ABM_6.Reports.Master.rptViewerCustomer oViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                oViewer.ReportName = "InvoiceListDetail.rpt";
                strIds = "InvoiceListDetail.rpt";
                oViewer.ReportPath = Program.oGlobal.RptPath;
                oViewer.ParameterFieldCount = 3;
                // Ten slots are allocated, but only slot 0 (the machine id) is filled; the
                // parameter count passed alongside is 3.
                string[] oValueList = new string[10];
                oValueList[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    // Without preview, the static print call receives the report file name held in
                    // `strIds`, the report path, the parameter count and the value list, and the
                    // viewer instance created above is never shown.
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strIds, Program.oGlobal.RptPath, 3, oValueList);
                }
                else
                    if (chkPrintPreview.Checked == true)
                    {
                        oViewer.item[0] = Program.oGlobal.MacId.ToString();
                        oViewer.Show();
                    }

                //deSelect All Grid
                Int32 j = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (i = 0; i < j; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Builds the invoice detail list report from the selected `IM_Id` values and shows it in
        /// `rptViewer`, with flags for the address header, payment days and sort order, plus a date
        /// header built from `amPeriod`.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                String strIds = "";

                // `rows` excludes the last grid row for the reference check and sizes `oIvoice`,
                // while the id loop below walks every row up to `Rows.Count`.
                Int32 rows = dataGridView1.Rows.Count - 1;
                for (Int32 i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int tR = 0;
                long[] oIvoice = new long[rows];
                for (Int32 i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // A null `IM_Id` cell makes `ToString` throw here, which the catch
                            // block reports instead of printing.
                            lId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            // Ids are joined with a trailing comma. For example, selected ids 12
                            // and 40 give "12,40,", which the trim below turns into "12,40" for
                            // the `strIds1` parameter.
                            strIds = strIds + lId.ToString() + ",";
                            oIvoice[tR] = lId;
                            tR = tR + 1;
                        }
                    }
                }

                if (tR <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0) { strIds = strIds.Substring(0, strIds.Length - 1);  }
                String tMButton = "Y";
                // Each option becomes a one-letter flag: `HeaderVisible` is "Y" or "N" from
                // `ChkWithAddress`, and `PymtDaysFlag` is "Y" or "N" from `chkWithPymtDays`. The
                // initial values are always overwritten by the if/else.
                if (ChkWithAddress.Checked)
                    tMButton = "Y";
                else
                    tMButton = "N";

                String tMButton1 = "N";
                if (chkWithPymtDays.Checked)
                    tMButton1 = "Y";
                else
                    tMButton1 = "N";

                String tMButton2 = "D";
                // `OrderBy` is "D" only when the combo text is exactly "Date"; any other text,
                // including an empty box, gives "N".
                if (cmbOrderBy.Text == "Date")
                    tMButton2 = "D";
                else
                    tMButton2 = "N";


                rptViewer oViewer = new rptViewer();
                oViewer.ReportName = "rptInvoiceDetailsList.rpt";
                // The header uses the short date format of the current culture, for example "From
                // :  01/04/2024   To :  31/03/2025" under a day-first culture.
                string tHdr = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                oViewer.ReportPath = Program.oGlobal.RptPath;
                System.Collections.Generic.List<AmisysItem> oItem = new System.Collections.Generic.List<AmisysItem>();
                oItem.Add(new AmisysItem("HeaderVisible", 0, tMButton, 0));
                oItem.Add(new AmisysItem("strIds1", 0, strIds, 0));
                oItem.Add(new AmisysItem("PymtDaysFlag", 0, tMButton1, 0));
                oItem.Add(new AmisysItem("OrderBy", 0, tMButton2, 0));
                oItem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                oItem.Add(new AmisysItem("Header", 0, tHdr, 0));
                oViewer.ParameterList = oItem;
                oViewer.Show();

                //deSelect All Grid
                Int32 j = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (Int32 i = 0; i < j; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the search box loses focus while empty, the placeholder text is put back and the
        /// grid is rebound to a fresh view of the whole `dt`, dropping any search filter, and then
        /// colours and totals are reapplied.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {

                if (txtSerch.Text.Length.Equals(0))
                {
                    // This exact string has to match the check in `txtSerch_TextChanged`; setting
                    // it raises TextChanged, and that check stops the placeholder from being run
                    // as a search.
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    // Rebinding the data source replaces the grid rows, so colours and totals have
                    // to be computed again after the rebind and not before.
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                // The grid, the search box and the table are passed by reference so the search
                // routine can work on the form's own controls and data directly.
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in column 0 and not in the last
        /// row. Ticking checkboxes is therefore the only edit allowed, and the last row can never
        /// be ticked by the user.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                Int32 rows = dataGridView1.Rows.Count;
                Int32 colIndex = cell.ColumnIndex;
                Int32 rowIndex = cell.RowIndex;
                // With `rows` equal to `Rows.Count`, `rows - 1` is the last row index; for
                // example, with 11 rows, row 10 stays read-only even in column 0.
                if (colIndex == 0 && rowIndex != (rows - 1))
                {
                    dataGridView1.ReadOnly = false;
                }
                else { dataGridView1.ReadOnly = true; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // The refill runs only while `FilterFlag` is "T"; with any other value a user
                // change leaves the grid as it is.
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

        /// <summary>
        /// Prints the agent-wise outstanding report. It collects checked, visible rows whose column
        /// 1 is not shaded light yellow, sends their ids to the data layer, and then opens
        /// `rptViewerCustomer` keyed by the machine id.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {

                string tIds = "";
                int tR = 0; int i = 0;
                int tRows = dataGridView1.Rows.Count;
                // `Delete_rpt_invoice(0)` runs before the selection is validated, so it is called
                // even when the method then stops with "Please Select Any Record".
                Int32 result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                tIds = "";
                tIds = "";
                for (i = 0; i < tRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lId = 0;
                        // Colours are compared by their `ToString` text, for example "Color
                        // [LightYellow]". A shading stored in another form, such as an ARGB value,
                        // gives different text and is treated as not yellow.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                lId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                tIds = tIds + lId.ToString() + ",";
                                tR = tR + 1;
                            }
                        }
                    }
                }
                if (tR <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Since `tR` is positive at this point, at least one id and its trailing comma
                // were appended, so this branch is always taken and the `else` never runs.
                if (tIds.Length > 0)
                {
                    tIds = tIds.Substring(0, tIds.Length - 1);
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(tIds, "");
                }
                else
                    tIds = "";
                ABM_6.Reports.Master.rptViewerCustomer oViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                oViewer.ReportName = "AgentWiseOutstanding.rpt";
                oViewer.ReportPath = Program.oGlobal.RptPath;
                oViewer.ParameterFieldCount = 3;
                oViewer.item[0] = Program.oGlobal.MacId.ToString();
                oViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// A parameter-based version of the outstanding report. It uses the same row filter as
        /// above but passes the trimmed id list and the address-header flag to
        /// `rptAgentWiseDueList.rpt` through `rptViewer`, then clears the selection.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {

                int rows = dataGridView1.Rows.Count - 1;

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int tR = 0;
                // `oIvoice` has `Rows.Count - 1` slots and is filled in step with `tR`; the report
                // itself receives only the string `tIds`.
                long[] oIvoice = new long[rows];

                string tIds = "";
                for (Int32 i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {

                            if (dataGridView1.Rows[i].Visible)
                            {
                                lId = long.Parse(dataGridView1["IM_Id", i].Value.ToString()); oIvoice[tR] = lId;
                                tIds = tIds + lId.ToString() + ",";
                                tR = tR + 1;
                            }
                        }
                    }
                }
                if (tR <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Reaching this line means `tR` is at least 1, so `tIds` ends with a comma and
                // removing its last character leaves a plain list such as "5,9".
                tIds = tIds.Substring(0, tIds.Length - 1);
                string tMButton = "Y";
                if (ChkWithAddress.Checked)
                    tMButton = "Y";
                else
                    tMButton = "N";

                rptViewer oViewer = new rptViewer();
                oViewer.ReportName = "rptAgentWiseDueList.rpt";
                // `tHdr` is built from the period dates but is not added to this report's
                // parameter list; only `HeaderVisible` and `strIds1` are passed.
                string tHdr = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                oViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> oItem = new List<AmisysItem>();
                oItem.Add(new AmisysItem("HeaderVisible", 0, tMButton, 0));
                oItem.Add(new AmisysItem("strIds1", 0, tIds, 0));
                oViewer.ParameterList = oItem;
                oViewer.Show();
                //deSelect All Grid
                chkSelectAll.Checked = false;
                for (Int32 i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        /// <summary>
        /// Prints either the agent-wise customer list or the agent summary, depending on the exact
        /// text of `cmbPrintList`. The same text picks both the data layer flag and the report
        /// file, so the two always agree.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string Selection = cmbPrintList.Text.ToString();
                string tIds = "";
                int tR = 0;

                int tValue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                tIds = "";

                int rows = dataGridView1.Rows.Count - 1;
                tIds = "";
                // This loop stops one short of `Rows.Count`, unlike the outstanding versions, so a
                // checked last row is never included here.
                for (Int32 i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                lId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                tIds = tIds + lId.ToString() + ",";
                                tR = tR + 1;
                            }
                        }
                    }
                }
                if (tR <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (tIds.Length > 0)
                {
                    tIds = tIds.Substring(0, tIds.Length - 1);

                    // Only the exact text "AgentWise CustList" sends "C" and opens
                    // `AgentCustSummary.rpt`; every other selection sends an empty flag and opens
                    // `AgentSummary.rpt`.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(tIds, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(tIds, "");
                    }
                }
                else
                    tIds = "";
                ABM_6.Reports.Master.rptViewerCustomer oViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                    oViewer.ReportName = "AgentCustSummary.rpt";
                else
                    oViewer.ReportName = "AgentSummary.rpt";
                oViewer.ReportPath = Program.oGlobal.RptPath;
                oViewer.ParameterFieldCount = 3;
                oViewer.item[0] = Program.oGlobal.MacId.ToString();
                oViewer.Show();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// A parameter-based version of the agent summary print. It uses the same row filter and id
        /// list format as the other new-style routines and then clears the selection after showing
        /// the viewer.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string Selection = cmbPrintList.Text.ToString();

                int rows = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int tR = 0;
                long[] oIvoice = new long[rows];

                string tIds = "";
                for (Int32 i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {

                            if (dataGridView1.Rows[i].Visible)
                            {
                                lId = long.Parse(dataGridView1["IM_Id", i].Value.ToString()); oIvoice[tR] = lId;
                                tIds = tIds + lId.ToString() + ",";
                                tR = tR + 1;
                            }
                        }
                    }
                }
                if (tR <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                tIds = tIds.Substring(0, tIds.Length - 1);
                string tMButton = "Y";
                if (ChkWithAddress.Checked)
                    tMButton = "Y";
                else
                    tMButton = "N";

                rptViewer oViewer = new rptViewer();
                // The report is chosen by a different test than in `Print_AgentWiseCustSumary`:
                // only the exact text "Agent Summary" gives `AgentSummary1.rpt`, and any other
                // text, including "AgentWise CustList", gives `AgentCustSummary1.rpt`.
                if (Selection == "Agent Summary")
                    oViewer.ReportName = "AgentSummary1.rpt";
                else
                    oViewer.ReportName = "AgentCustSummary1.rpt";
                string tHdr = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                oViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> oItem = new List<AmisysItem>();
                oItem.Add(new AmisysItem("HeaderVisible", 0, tMButton, 0));
                oItem.Add(new AmisysItem("strIds1", 0, tIds, 0));
                oViewer.ParameterList = oItem;
                oViewer.Show();
                //deSelect All Grid
                chkSelectAll.Checked = false;
                for (Int32 i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Toggling the box in either direction resets the period picker to month-wise with all
        /// months and then reloads the grid, so the reload picks up the checkbox state with the
        /// period widened.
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

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any change to the reference checkbox reloads the whole grid through
        /// `Fill_InviceGridView` instead of hiding or showing rows in place.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Opens the transaction dialog for the current row, filling it from the row's id, invoice
        /// number, date, customer name and bill amount, and pointing it at the
        /// "invoice_transaction" table.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction ofrmTranaction = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow oDtatGirdViewr = new DataGridViewRow();
                oDtatGirdViewr = dataGridView1.CurrentRow;
                Int32 rowid = oDtatGirdViewr.Index;
                // Double-clicking the last grid row does nothing, which matches the other handlers
                // that treat that row as not selectable.
                if (dataGridView1.Rows.Count - 1 == rowid)
                    return;
                long custid = Convert.ToInt64(dataGridView1["IM_Id", rowid].Value.ToString());
                ofrmTranaction.Id = custid;
                ofrmTranaction.InvoiceNum = dataGridView1["IM_StrInvNo", rowid].Value.ToString();
                // The date cell is converted through its text, so it has to parse under the
                // current culture; a failure stops the dialog from opening and is reported by the
                // catch block.
                ofrmTranaction.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", rowid].Value.ToString());
                ofrmTranaction.AccName = dataGridView1["CustName", rowid].Value.ToString();
                ofrmTranaction.Amt = dataGridView1["IM_BillAmt", rowid].Value.ToString();
                ofrmTranaction.TableName = "invoice_transaction";
                ofrmTranaction.StartPosition = FormStartPosition.CenterParent;
                // The dialog is modal and is disposed as soon as it closes, so none of its values
                // are read back here.
                ofrmTranaction.ShowDialog();
                ofrmTranaction.Dispose();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Runs when the agent picker selection changes. It clears `AgentEmail`, reloads the
        /// account and takes `AD_Email` from the first row when that value is non-empty, and then
        /// always reloads the grid.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {

                AgentEmail = "";
                Int64 custid = alstagent.SelId;
                // A `SelId` of 0 or less skips the lookup, so `AgentEmail` stays empty and the
                // grid reloads for no specific agent.
                if (custid > 0)
                {
                    DataTable dtemailAg = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(custid, ref dtemailAg);
                    // If the lookup returns no rows, `Rows[0]` throws; the catch block reports it
                    // and `Fill_InviceGridView` below is skipped for that change.
                    if (dtemailAg.Rows[0]["AD_Email"] != null && dtemailAg.Rows[0]["AD_Email"].ToString() != "")
                    {
                        AgentEmail = dtemailAg.Rows[0]["AD_Email"].ToString();
                    }
                }
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        /// <summary>
        /// Sets the position and size of the agent list before it is displayed. The position is an
        /// offset of 430 and 96 pixels from the `gbWork` group box, so it moves if that box is
        /// moved.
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
                // The group number comes from the global agent group setting and is passed as
                // text.
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
