/*
 * Handles the invoice list grid's agent commission, received-challan and report printing actions,
 * along with the search box and the grid's editing rules. Most actions gather the checked, visible
 * rows of dataGridView1 into an IM_Id list string, either inline or through Get_Selected_Invoices.
 * They then pass it to Program.ObjInvoiceDL or to a report viewer. Rows whose column 1 is painted
 * LightYellow are treated as reference rows, and are either routed to a separate insert or kept
 * out of the list. The handlers share the form fields intRow, GvId, dt and LogMessage, and the
 * filter controls reload the grid through Fill_InviceGridView.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Drawing2D;
using ABM_6.Reports.Master;
using Weldano;
using ABM_6;
#endregion NameSpaces
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaList : Form
    {
        /// <summary>
        /// Marks the received-challan flag for exactly one invoice. When CurrentRowFlag is "T", the
        /// invoice comes from the checkboxes and only a single checked row is accepted. Otherwise
        /// it is the grid's current row, and the last row is ignored. The row's IM_RcvdChallan text
        /// goes to Update_challan_RcvdFlag, the grid is refilled, and GvId is reset to 0.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int selinv = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Fills selinv with the number of checked invoices and GvId with the chosen
                    // id; zero or several checked rows both fail the test below.
                    Get_Selected_Invoices(ref selinv, ref GvId);
                    if (selinv > 1 || selinv == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Every checkbox is cleared so the user starts the selection again, and
                        // focus returns to column 0 of the current row.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = false;
                        } dataGridView1.Focus(); dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;
                    // The grid's last row is skipped, the same row CellEnter keeps read-only, so
                    // clicking while it is current does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    { return; }
                }
                String strRcvd;
                strRcvd = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, strRcvd);

                MessageBox.Show("Record Update Successfully");
                // Update_FillGV reloads the grid after the update, and GvId, which is shared form
                // state, is set back to 0 so a later handler starts from no id.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                // The log text has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". GetCurrentMethod runs inside the handler, so the method part names
                // this handler. The text is shown in a message box and then written to the
                // exception log, and each catch block below builds the same message.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets digits (48–57) and backspace (8) through, plus a single hyphen (45): once the text
        /// already contains '-', another hyphen is rejected. For example, with "12-" typed, '-' is
        /// swallowed while '3' is accepted.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-") == true)
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8) { e.Handled = true; }
                    else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 45) { e.Handled = true; }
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
                // SetToolTip replaces any earlier text for the same control, so repeated hovers
                // keep a single tooltip.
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
        /// Applies the percentage in txtAgnetCommPer to every checked invoice after a Yes/No
        /// confirmation. Update_AgentComm writes to the database first. The grid's IM_AgentCommPer
        /// cells are then overwritten with the same text, so the list shows the new rate without a
        /// reload.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewRow dr = new System.Windows.Forms.DataGridViewRow();
                // intRow is taken from the current row before any check; with no current row, dr
                // is null and the catch block reports the error.
                dr = dataGridView1.CurrentRow; intRow = dr.Index;

                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus(); return;
                }
                // Get_Selected_Invoices returns the id list and sets SelectedInvoice to the count;
                // a count of 0 stops here, before the confirmation is asked.
                string MyInvoiceList = ""; int SelectedInvoice = 0;
                MyInvoiceList = Get_Selected_Invoices(ref SelectedInvoice);
                if (SelectedInvoice <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult result1 = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result1)
                {
                    case DialogResult.Yes:
                        double commper = 0;
                        commper = System.Convert.ToDouble(txtAgnetCommPer.Text);
                        Program.ObjInvoiceDL.Update_AgentComm(MyInvoiceList, commper);
                        MessageBox.Show("Update Record Saved Successfully .");

                        // The grid is patched in place: checked, visible rows up to but not
                        // including the last row receive the typed text as it stands.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if ((System.Convert.ToBoolean(dataGridView1[0, i].Value)))
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text;
                                }
                            }
                        }
                        // Resetting to "0" rather than empty means the empty-text check above
                        // passes on the next click, which would then apply 0.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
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
                // Accepts digits, backspace (8) and the decimal point (46); several points are not
                // blocked here, so the value is only checked when BtnUpAComm_Click converts it.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46) { e.Handled = true; }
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
        /// Opens frmAgentcommNew for the checked invoices of one agent. In this order, an agent
        /// filter must be chosen (alstagent.SelId not 0), at least one invoice must be checked, and
        /// Unpaidflag must stay false. After Yes, UpdateAFlag is set to "F", and the commission
        /// form receives the id list, the agent id and DirectFlag "T".
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewRow dr = new System.Windows.Forms.DataGridViewRow();
                // intRow is read from the current row up front; with no current row, the null
                // access ends in the catch block before the agent check.
                dr = dataGridView1.CurrentRow; intRow = dr.Index;
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }

                string MyInvoiceList = ""; int SelectedInvoice = 0;
                bool Unpaidflag = false;
                // Get_Selected_PaidInvoices fills SelectedInvoice and Unpaidflag. The count is
                // tested before the flag, so with nothing checked the user sees the selection
                // message even if Unpaidflag is set.
                MyInvoiceList = Get_Selected_PaidInvoices(ref SelectedInvoice,ref Unpaidflag);
                int length = MyInvoiceList.Length;
                if (SelectedInvoice <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Unpaidflag)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult result1 = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result1)
                {
                    case DialogResult.Yes:
                        UpdateAFlag = "F";
                        Invoice.frmAgentcommNew frmAgComm = new ABM_6.Forms.Invoice.frmAgentcommNew();
                        frmAgComm.DirectFlag = "T";
                        frmAgComm.strChallanId = MyInvoiceList;
                        frmAgComm.AgentId = alstagent.SelId;
                        // Sharing this form's MDI parent opens the commission form as a sibling
                        // child window; Show is non-modal, so this handler returns while that form
                        // stays open.
                        frmAgComm.MdiParent = this.MdiParent;
                        frmAgComm.Show();
                        break;
                    case DialogResult.No:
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
        /// Prints or previews InvoiceListDetail.rpt for the checked invoices. Any selected row
        /// reading "reference" in column 5 blocks the whole print. Delete_rpt_invoice(0) runs
        /// before Insert_Data_In_RptInvoice_Details receives the id list. The report gets MacId as
        /// its only filled parameter, and is either sent straight to the printer or shown in a
        /// preview, depending on chkPrintPreview.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int Rcnt = dataGridView1.Rows.Count;
                string reportName = "";
                List<long> lstList = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                // The current row is read first; with no current row, the null access sends
                // control to the catch block.
                dr = dataGridView1.CurrentRow; intRow = dr.Index;
                String MyInvoiceList1 = ""; int SelectedInvoice = 0;

                // This loop visits every row, including the last one; the first checked, visible
                // row marked "reference" stops the method before anything is deleted or inserted.
                for (int i = 0; i < Rcnt; i++)
                {
                    if ((System.Convert.ToBoolean(dataGridView1[0, i].Value)))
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

                MyInvoiceList1 = Get_Selected_Invoices(ref SelectedInvoice);
                if (SelectedInvoice <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The delete runs before the insert, and both run before the report opens; the
                // report receives only MacId, not the id list.
                int row = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                row = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(MyInvoiceList1);
                rptViewerCustomer ofrm = new rptViewerCustomer();
                ofrm.ReportName = "InvoiceListDetail.rpt";
                reportName = "InvoiceListDetail.rpt";
                ofrm.ReportPath = Program.oGlobal.RptPath;

                ofrm.ParameterFieldCount = 3;
                // Only Prams[0] is filled; the array has ten slots, while ParameterFieldCount and
                // the direct-print call both use 3.
                string[] Prams = new string[10];
                Prams[0] = Program.oGlobal.MacId.ToString();
                // Unchecked preview prints directly; checked preview puts MacId in item[0] and
                // shows the viewer form.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(reportName, Program.oGlobal.RptPath, 3, Prams);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    ofrm.item[0] = Program.oGlobal.MacId.ToString();
                    ofrm.Show();
                }
                // After either path, chkSelectAll and every row's checkbox, the last row's
                // included, are cleared.
                int rcnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rcnt; i++)
                {
                    dataGridView1[0, i].Value = (bool)false;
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
        /// Opens rptInvoiceDetailsList.rpt for the checked, visible invoices, or hands it to mail
        /// mode when blnMailFlag is set. The ids go to the report directly as strIds1, so no data
        /// is written first. The other parameters carry the address-header and payment-days flags,
        /// a fixed "D" for OrderBy, Program.CurrentYear, and a header line built from amPeriod's
        /// date range.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {

                string MyInvoiceList = "";
                // Rcnt excludes the last row, but only for the "reference" check; the id loop
                // below runs over every row.
                int Rcnt = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < Rcnt; i++)
                {
                    if ((System.Convert.ToBoolean(dataGridView1[0, i].Value)))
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

                DateTime fromDt = amPeriod.FromDate;
                DateTime ToDt = amPeriod.ToDate;

                int SelectedInvoice = 0;
                long[] chlnIds = new long[Rcnt];
                // Example: checked, visible rows with IM_Id 101 and 205 give "101,205," here,
                // trimmed to "101,205" below, with SelectedInvoice at 2.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if ((System.Convert.ToBoolean(dataGridView1[0, i].Value)))
                    {
                        long CId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            CId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            MyInvoiceList = MyInvoiceList + CId.ToString() + ",";
                            chlnIds[SelectedInvoice] = CId;
                            SelectedInvoice = SelectedInvoice + 1;
                        }
                    }
                }
                if (SelectedInvoice <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MyInvoiceList.Length > 0)
                {
                    MyInvoiceList = MyInvoiceList.Substring(0, MyInvoiceList.Length - 1);
                }
                // The initial "Y" is always replaced: ChkWithAddress gives "Y" when checked and
                // "N" otherwise, and PymtDaysFlag follows chkWithPymtDays in the same way.
                string HeaderShowFlag = "Y";
                if (ChkWithAddress.Checked)
                    HeaderShowFlag = "Y";
                else HeaderShowFlag = "N";

                string PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                    PymtDaysFlag = "Y";
                else PymtDaysFlag = "N";

                rptViewer rptForm = new rptViewer();
                rptForm.ReportName = "rptInvoiceDetailsList.rpt";
                // ToShortDateString follows the current culture's short date pattern, so the
                // header's date format changes with the machine's settings.
                string Header = "From :  " + fromDt.ToShortDateString() + "   To :  " + ToDt.ToShortDateString();
                rptForm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lstpara = new List<AmisysItem>();
                lstpara.Add(new AmisysItem("HeaderVisible", 0, HeaderShowFlag, 0));
                lstpara.Add(new AmisysItem("strIds1", 0, MyInvoiceList, 0));
                lstpara.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                lstpara.Add(new AmisysItem("OrderBy", 0, "D", 0));
                lstpara.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstpara.Add(new AmisysItem("Header", 0, Header, 0));

                rptForm.ParameterList = lstpara;
                // In mail mode, Load_Function is called with blnmail and ToEmail set, and Show is
                // not called by this method.
                if (blnMailFlag == true)
                {
                    rptForm.blnmail = true;
                    rptForm.ToEmail = MailId;
                    rptForm.Load_Function();
                }
                else
                    rptForm.Show();


                // The checkboxes are cleared after either branch, so each print starts from an
                // empty selection.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = (bool)false;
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

        /// <summary>
        /// When the search box is left empty, the placeholder text comes back. The grid is then
        /// rebound to a new DataView over the whole of dt, and Set_Color_CalculateTotal runs on the
        /// rebound grid.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting Text raises TextChanged at once; that handler skips the search
                    // because the text equals the placeholder.
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Any text except the placeholder, including an empty string, is passed to
            // AmiGridView.Serch_New, with the grid, the box and dt by reference.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes only column 0 editable, and not on the last row, by switching the whole grid's
        /// ReadOnly each time a cell is entered. Example: with 10 rows, entering column 0 of row 9
        /// sets ReadOnly to true, so that checkbox cannot be ticked. Entering column 0 of row 8
        /// unlocks the grid.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell CC = dataGridView1.CurrentCell;
                int totalrec = dataGridView1.Rows.Count;
                int CCI = CC.ColumnIndex;
                int CRI = CC.RowIndex;

                if (CCI == 0 && CRI != (totalrec - 1))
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
                return;
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid on a new selection only while FilterFlag is "T"; with any other value,
        /// changing the combo does nothing.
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
        /// Fills report data for AgentWiseOutstanding.rpt in two passes over all rows. With
        /// chkShowreference checked, checked LightYellow rows go to
        /// Insert_DataFromReference_In_RptInvoice. Checked rows of any other colour then go to
        /// Insert_AgentOutsatnding_In_RptInvoiceNew with an empty second argument.
        /// Delete_rpt_invoice(0) runs first, and the viewer gets MacId in item[0].
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string MyInvoiceList = "";
                int SelectedInvoice = 0;
                int Rcnt = dataGridView1.Rows.Count;
                int row = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                MyInvoiceList = "";
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < Rcnt; i++)
                    {
                        if ((System.Convert.ToBoolean(dataGridView1[0, i].Value)))
                        {
                            long CId = 0;
                            // Colours are compared as strings, so a match needs the named
                            // LightYellow; Color.FromArgb with the same channel values prints
                            // differently and would not match.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    CId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    MyInvoiceList = MyInvoiceList + CId.ToString() + ",";
                                    SelectedInvoice++;
                                }
                            }
                        }
                    }
                    // The trailing comma is trimmed only when at least one reference row was
                    // found; for example, "12,15," becomes "12,15".
                    if (SelectedInvoice > 0)
                    {
                        MyInvoiceList = MyInvoiceList.Substring(0, MyInvoiceList.Length - 1);
                        row = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(MyInvoiceList);
                    }
                    else { MyInvoiceList = ""; }
                }
                // SelectedInvoice is not reset here, so it counts rows from both passes. Example:
                // two reference rows and nothing else selected give a count of 2, so the check
                // below passes. The list stays empty, the second insert is skipped, and the report
                // still opens.
                MyInvoiceList = "";
                for (int i = 0; i < Rcnt; i++)
                {
                    if ((System.Convert.ToBoolean(dataGridView1[0, i].Value)))
                    {
                        long CId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                CId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                MyInvoiceList = MyInvoiceList + CId.ToString() + ",";
                                SelectedInvoice++;
                            }
                        }
                    }
                }
                if (SelectedInvoice <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MyInvoiceList.Length > 0)
                {
                    MyInvoiceList = MyInvoiceList.Substring(0, MyInvoiceList.Length - 1);
                    row = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(MyInvoiceList, "");
                }
                else { MyInvoiceList = ""; }
                // The viewer receives only MacId, with ParameterFieldCount set to 3.
                rptViewerCustomer ofrm = new rptViewerCustomer();
                ofrm.ReportName = "AgentWiseOutstanding.rpt";
                ofrm.ReportPath = Program.oGlobal.RptPath;

                ofrm.ParameterFieldCount = 3;

                ofrm.item[0] = Program.oGlobal.MacId.ToString();

                ofrm.Show();

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Opens rptAgentWiseDueList.rpt for checked, visible rows that are not LightYellow,
        /// passing the ids directly as strIds1 with the HeaderVisible flag from ChkWithAddress.
        /// Unlike Print_AgentWiseOutstanding, nothing is deleted or inserted first, and reference
        /// rows are simply left out.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int Rcnt = dataGridView1.Rows.Count - 1;

                DateTime fromDt = amPeriod.FromDate;
                DateTime ToDt = amPeriod.ToDate;

                int SelectedInvoice = 0;
                long[] chlnIds = new long[Rcnt];
                string MyInvoiceList = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if ((System.Convert.ToBoolean(dataGridView1[0, i].Value)))
                    {
                        long CId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                CId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                chlnIds[SelectedInvoice] = CId;
                                MyInvoiceList = MyInvoiceList + CId.ToString() + ",";
                                SelectedInvoice = SelectedInvoice + 1;
                            }
                        }

                    }
                }
                if (SelectedInvoice <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A SelectedInvoice above 0 means at least one id and a trailing comma were added,
                // so this trim never meets an empty string.
                MyInvoiceList = MyInvoiceList.Substring(0, MyInvoiceList.Length - 1);
                string HeaderShowFlag = "Y";
                if (ChkWithAddress.Checked)
                    HeaderShowFlag = "Y";
                else HeaderShowFlag = "N";

                rptViewer rptForm = new rptViewer();
                rptForm.ReportName = "rptAgentWiseDueList.rpt";
                string Header = "From :  " + fromDt.ToShortDateString() + "   To :  " + ToDt.ToShortDateString();
                rptForm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lstpara = new List<AmisysItem>();
                lstpara.Add(new AmisysItem("HeaderVisible", 0, HeaderShowFlag, 0));
                lstpara.Add(new AmisysItem("strIds1", 0, MyInvoiceList, 0));

                rptForm.ParameterList = lstpara;
                rptForm.Show();
                // The selection is cleared once the viewer is shown.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = (bool)false;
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
        /// Builds data for AgentSummary.rpt, or for AgentCustSummary.rpt when cmbPrintList reads
        /// "AgentWise CustList". The two passes follow Print_AgentWiseOutstanding, but both stop
        /// before the grid's last row. Non-reference ids go to
        /// Insert_AgentCustList_In_RptInvoiceNew with "C" for the customer list and "" otherwise.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string PrintType = cmbPrintList.Text.ToString();
                string MyInvoiceList = "";
                int SelectedInvoice = 0;
                int row = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                MyInvoiceList = "";
                int Rcnt = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < Rcnt; i++)
                    {
                        if ((System.Convert.ToBoolean(dataGridView1[0, i].Value)))
                        {
                            long CId = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    // This guard sits inside the reference pass, so it runs only
                                    // with chkShowreference checked and only for LightYellow rows;
                                    // a return here comes after Delete_rpt_invoice(0) has already
                                    // run.
                                    if (PrintType == "Agent Summary" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    CId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    MyInvoiceList = MyInvoiceList + CId.ToString() + ",";
                                    SelectedInvoice++;
                                }
                            }
                        }
                    }
                    if (SelectedInvoice > 0)
                    {
                        MyInvoiceList = MyInvoiceList.Substring(0, MyInvoiceList.Length - 1);
                        row = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(MyInvoiceList);
                    }
                    else { MyInvoiceList = ""; }
                }
                // As in Print_AgentWiseOutstanding, SelectedInvoice keeps the reference-pass
                // count, so a selection of only reference rows passes the check below with an
                // empty list.
                MyInvoiceList = "";
                for (int i = 0; i < Rcnt; i++)
                {
                    if ((System.Convert.ToBoolean(dataGridView1[0, i].Value)))
                    {
                        long CId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                CId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                MyInvoiceList = MyInvoiceList + CId.ToString() + ",";
                                SelectedInvoice++;
                            }
                        }
                    }
                }
                if (SelectedInvoice <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MyInvoiceList.Length > 0)
                {
                    MyInvoiceList = MyInvoiceList.Substring(0, MyInvoiceList.Length - 1);
                    // The same text test picks both the insert mode here and the report name
                    // below: "AgentWise CustList" pairs "C" with AgentCustSummary.rpt, and every
                    // other text pairs "" with AgentSummary.rpt.
                    if (cmbPrintList.Text == "AgentWise CustList")
                        row = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(MyInvoiceList, "C");
                    else
                        row = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(MyInvoiceList, "");
                }
                else { MyInvoiceList = ""; }
                rptViewerCustomer ofrm = new rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                    ofrm.ReportName = "AgentCustSummary.rpt";
                else
                    ofrm.ReportName = "AgentSummary.rpt";
                ofrm.ReportPath = Program.oGlobal.RptPath;

                ofrm.ParameterFieldCount = 3;

                ofrm.item[0] = Program.oGlobal.MacId.ToString();

                ofrm.Show();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Opens AgentSummary1.rpt when PrintType is exactly "Agent Summary", and
        /// AgentCustSummary1.rpt for any other text. It passes the non-LightYellow ids as strIds1
        /// along with the address flag. The "reference" guard runs only with chkShowreference
        /// checked, and compares PrintType to "Agent summaryNew", a different string from the one
        /// that picks the report.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string PrintType = cmbPrintList.Text.ToString();
                int Rcnt = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < Rcnt; i++)
                    {
                        if ((System.Convert.ToBoolean(dataGridView1[0, i].Value)))
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                // Unlike Print_AgentWiseCustSumary, this guard ignores the
                                // LightYellow colour; any checked, visible row with "reference" in
                                // column 5 blocks the print.
                                if (PrintType == "Agent summaryNew" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }

                DateTime fromDt = amPeriod.FromDate;
                DateTime ToDt = amPeriod.ToDate;

                int SelectedInvoice = 0;
                long[] chlnIds = new long[Rcnt];
                string MyInvoiceList = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if ((System.Convert.ToBoolean(dataGridView1[0, i].Value)))
                    {
                        long CId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                CId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                chlnIds[SelectedInvoice] = CId;
                                MyInvoiceList = MyInvoiceList + CId.ToString() + ",";
                                SelectedInvoice = SelectedInvoice + 1;
                            }
                        }

                    }
                }
                if (SelectedInvoice <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                MyInvoiceList = MyInvoiceList.Substring(0, MyInvoiceList.Length - 1);
                string HeaderShowFlag = "Y";
                if (ChkWithAddress.Checked)
                    HeaderShowFlag = "Y";
                else HeaderShowFlag = "N";

                rptViewer rptForm = new rptViewer();
                // The comparison is case-sensitive, so "Agent summary" with a lowercase s gets
                // AgentCustSummary1.rpt.
                if (PrintType == "Agent Summary")
                {
                    rptForm.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    rptForm.ReportName = "AgentCustSummary1.rpt";
                }

                string Header = "From :  " + fromDt.ToShortDateString() + "   To :  " + ToDt.ToShortDateString();
                rptForm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lstpara = new List<AmisysItem>();
                lstpara.Add(new AmisysItem("HeaderVisible", 0, HeaderShowFlag, 0));
                lstpara.Add(new AmisysItem("strIds1", 0, MyInvoiceList, 0));

                rptForm.ParameterList = lstpara;
                rptForm.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = (bool)false;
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
        /// Fires on both checking and unchecking. Each time, the period control is reset to
        /// month-wise with the all-months entry before the grid reloads, so any period chosen
        /// earlier is replaced.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Reloads the grid whenever the reference option changes, in either direction, so the
        /// LightYellow rows the print methods look for follow the new setting.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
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
