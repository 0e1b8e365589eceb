/*
 * Prints reports for the invoices ticked in dataGridView1, sends SMS or WhatsApp messages for
 * them, and manually clears or unclears one bill. Each print method scans the grid for rows whose
 * first cell is checked and joins their IM_Id values into a comma list. It then picks a report
 * file and passes that list, with header, address and INI values, to a new rptViewer as named
 * parameters. SMS sending starts in btnSMSSeviceNew_Click: a dialog returns the message texts,
 * sendSMS loads invoices and accounts for the ticked ids, and Send_Message sends each text and
 * records it in an outbox CSV. The methods share form fields such as intRow, GvId, LogMessage and
 * objAcc.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using System.IO;
using System.Collections.Generic;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBarcodeList : Form
    {
        #region Print_GSTSummary
        /// <summary>
        /// Builds one of several GST or TCS summary reports over the ticked, visible rows, using
        /// the period from amPeriod. Afterwards it clears every tick so the next print starts from
        /// an empty selection.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                int intRows = dataGridView1.Rows.Count - 1;
                DateTime dtpFromDate = amPeriod.FromDate;
                DateTime dtpToDate = amPeriod.ToDate;
                int intCounter = 0;
                long id;
                // This scan covers every grid row, including the last one. A row counts only when
                // it is both ticked and visible, so rows hidden by a filter are skipped even if
                // ticked. For example, ticked visible rows with IM_Id 12 and 40 give "12,40,"
                // before trimming.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            intCounter++;
                        }
                    }
                }
                // No qualifying row means nothing is printed and the grid ticks are left as they
                // are.
                if (intCounter <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    // Removes the trailing comma, turning "12,40," into "12,40", the form passed
                    // as strIds1.
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                string strn = "Y";

                // HeaderVisible is "Y" when the address box is checked and "N" otherwise. The "Y"
                // set just above is always replaced here.
                if (ChkWithAddress.Checked == true)
                {
                    strn = "Y";
                }
                else
                {
                    strn = "N";
                }
                rptViewer frm = new rptViewer();
                // The report file follows the exact text of cmbPrintList. Any text outside these
                // seven leaves ReportName unset by this method.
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
                // Header reads "From :  <from>   To :  <to>" in short date form. The same dates
                // are also passed on their own as FromDate and ToDate.
                string strHeader = "From :  " + dtpFromDate.ToShortDateString() + "   To :  " + dtpToDate.ToShortDateString();
                frm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> paras = new List<AmisysItem>();
                paras.Add(new AmisysItem("HeaderVisible", 0, strn));
                paras.Add(new AmisysItem("strIds1", 0, strIds));
                paras.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));
                paras.Add(new AmisysItem("Header", 0, strHeader));
                paras.Add(new AmisysItem("FromDate", 0, dtpFromDate.ToShortDateString()));
                paras.Add(new AmisysItem("ToDate", 0, dtpToDate.ToShortDateString()));
                // SubHeader names the registration filter picked in cmbRegisterd. It is empty when
                // "--ALL--" is selected, so the report shows no filter text.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    paras.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString()));
                }
                else
                {
                    paras.Add(new AmisysItem("SubHeader", 0, ""));
                }
                frm.ParameterList = paras;

                // With e-mail checked, the viewer gets blnmail and the MailId address and runs
                // Load_Function instead of being shown as a window.
                if (chkEmail.Checked == true)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
                else
                {
                    frm.Show();
                }
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // Every catch in this class builds the same "Err ~ form ~ method() : message
                // Source : source" text, shows it and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Print_Challan
        /// <summary>
        /// Prints the challan report for ticked, visible rows. There is no try block here, so an
        /// IM_Id that does not parse as a long throws out of this method.
        /// </summary>
        public void Print_Challan()
        {
            int intRows = dataGridView1.Rows.Count - 1;
            int intCounter = 0;
            List<long> ids;
            ids = new List<long>();
            string strIds = "";
            // The scan stops one short of Rows.Count, leaving the last grid row out.
            for (int i = 0; i < intRows; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A ticked, visible row whose column 5 is null or holds "reference" stops
                        // the whole print at once. Rows already collected are dropped.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            intCounter++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (intCounter == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // intCounter is at least 1 here, so strIds always ends in a comma that can be trimmed.
            strIds = strIds.Substring(0, strIds.Length - 1);
            string strn = "N";
            if (ChkWithAddress.Checked == true)
            {
                strn = "Y";
            }
            else
            {
                strn = "N";
            }

            rptViewer frm = new rptViewer();
            frm.ReportName = "rptInvoiceChallan.Rpt";
            frm.ReportPath = Program.oGlobal.RptPath;
            // With preview unchecked, DirectPrint is set to "T". With preview checked, DirectPrint
            // is left untouched.
            if (chkPrintPreview.Checked == false)
            {
                frm.DirectPrint = "T";
            }


            // DMFactor comes from the company INI, section ChallanList, key MaxCounter, and falls
            // back to "20" when the key is absent.
            string INIDefaultCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            List<AmisysItem> paras = new List<AmisysItem>();
            paras.Add(new AmisysItem("HeaderVisible", 0, strn));
            paras.Add(new AmisysItem("FooterName", 0, Program.CmpName));
            paras.Add(new AmisysItem("DMFactor", 0, INIDefaultCounter));
            paras.Add(new AmisysItem("Header", 0, cmbPrintList.Text));
            paras.Add(new AmisysItem("strIds1", 0, strIds));
            frm.ParameterList = paras;
            frm.Show();

        }
        #endregion
        #region Constructor And Destructor
        /// <summary>
        /// On close, the global selected customer, item, supplier and agent ids are reset to 0.
        /// </summary>
        private void frmGInvoiceBarcodeList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Program.frmZGInvoiceList is given a new instance of this form in place of the closed
            // one.
            Program.frmZGInvoiceList = new ABM_6.Forms.GInvoice.frmGInvoiceBarcodeList();
        }
        #endregion
        #region Get_Selected_Invoices
        /// <summary>
        /// Reports how many rows are ticked through intSelRecs, and one ticked IM_Id through intID.
        /// The count stops at 2, so callers can tell none, exactly one, or more than one. When two
        /// are found, intID and intRow hold the second ticked row. With none ticked, intID keeps
        /// whatever the caller passed in.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRecs = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // The last grid row is left out of the scan. Row visibility is not checked, so
                // hidden ticked rows count too.
                for (int i = 0; i < intRecs - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        // Returning at the second match keeps intSelRecs at most 2. For example,
                        // ticks on rows 1, 4 and 7 end the scan at row 4 with intSelRecs = 2.
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region Print_HasteInvoice
        /// <summary>
        /// Prints rptGInvoiceHDReport.rpt for the ticked rows in the grid except the last. It does
        /// not check row visibility and has no try block.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int intRows = dataGridView1.Rows.Count - 1;
            int intCounter = 0;
            Array ids = new long[intRows];
            List<long> intDefIds;
            intDefIds = new List<long>();
            string strIds = "";
            string strIds1 = "";
            for (int i = 0; i < intRows; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    ids.SetValue(id, intCounter);
                    strIds = strIds + id.ToString() + ",";
                    intCounter++;
                }
            }
            if (intCounter <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // At least one id was collected, so there is a trailing comma to remove.
            strIds = strIds.Substring(0, strIds.Length - 1);
            int count = 1;
            long[] paraRecSet = new long[count];
            paraRecSet[0] = 1;
            // strIds2 is always the fixed value "1", whatever rows are ticked.
            strIds1 = "1";
            string strn = "N";
            if (ChkWithAddress.Checked == true)
            {
                strn = "Y";
            }
            else
            {
                strn = "N";
            }
            rptViewer frm = new rptViewer();
            frm.ReportName = "rptGInvoiceHDReport.rpt";
            frm.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                frm.DirectPrint = "T";
            }
            // DMFactor here comes from INI section DBSalesGInvoiceList, key MaxCounter1, default
            // "20". ChargesGroup passes the global GST charges group as text.
            string INIDefaultCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> paras = new List<AmisysItem>();
            paras.Add(new AmisysItem("HeaderVisible", 0, strn));
            paras.Add(new AmisysItem("FooterName", 0, Program.CmpName));
            paras.Add(new AmisysItem("DMFactor", 0, INIDefaultCounter));
            paras.Add(new AmisysItem("strIds1", 0, strIds));
            paras.Add(new AmisysItem("strIds2", 0, strIds1));
            paras.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));
            frm.ParameterList = paras;
            if (chkEmail.Checked == true)
            {
                frm.blnmail = true;
                frm.ToEmail = MailId;
                frm.Load_Function();
            }
            else
            {
                frm.Show();
            }
        }
        #endregion
        #region chkWithPymtDays_Click
        /// <summary>
        /// Clicking the payment-days box rebuilds the invoice grid.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
        #endregion        
        #region btnManualClear_Click
        /// <summary>
        /// Toggles the manual-clear mark of the current row's bill after a Yes/No confirmation,
        /// then refreshes the grid. GvId holds the bill id only for the length of this call.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // The last grid row has no bill to act on, so selecting it does nothing. intRow
                // and GvId are set only for other rows.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // A LightYellow back color in column 3 blocks clearing. The test compares Color
                // text forms, so it matches a cell styled with the named LightYellow color.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                string IM_RMClear = "F";
                // A null or empty IM_RMClear counts as "F", meaning not manually cleared. Flag
                // below defaults to "F" in the same way.
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    IM_RMClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                string Flag = "F";

                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    Flag = dataGridView1["Flag", intRow].Value.ToString();
                }
                // Flag "C" without a manual-clear mark is treated as a bill cleared by other
                // means, so it cannot be cleared manually.
                if (Flag == "C" && IM_RMClear == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                // IM_RMClear "T" offers to unclear the bill by writing "F". Any other value offers
                // to clear it by writing "T". Either way, the write happens only on Yes and only
                // when GvId > 0.
                if (IM_RMClear == "T")
                {
                    DialogResult iDialogResult = MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (iDialogResult)
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    DialogResult iDialogResult = MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (iDialogResult)
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                // The grid is refreshed and GvId reset whether the user answered Yes or No.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region checkBox1_CheckedChanged
        /// <summary>
        /// The period picker is visible only while checkBox1 is checked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                weldanoPeriod1.Visible = true;
            }
            else
            {
                weldanoPeriod1.Visible = false;
            }
        }
        #endregion
        #region cmbCommission_SelectedIndexChanged
        /// <summary>
        /// The refill runs only while FilterFlag is "T". Any other value leaves the grid as it is.
        /// </summary>
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region groupBox1_Enter
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
        #endregion
        #region dataGridView1_ColumnHeaderMouseClick
        /// <summary>
        /// Recomputes row colors and totals after each column header click, so they follow the row
        /// order the click leaves behind.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }
        #endregion
        #region Print_DelivaryChallan_Double
        /// <summary>
        /// Prints a delivery challan, packing slip or transport copy for ticked, visible rows. Like
        /// Print_Challan, it stops outright when a ticked row's column 5 is null or "reference".
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int intRows = dataGridView1.Rows.Count - 1;
            int intCounter = 0;
            List<long> ids;
            ids = new List<long>();
            string strIds = "";
            for (int i = 0; i < intRows; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            intCounter++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (intCounter == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strIds = strIds.Substring(0, strIds.Length - 1);
            string strn = "N";
            if (ChkWithAddress.Checked == true)
            {
                strn = "Y";
            }
            else
            {
                strn = "N";
            }

            string ReportHeader = "D E L I V E R Y  C H A L L A N";
            rptViewer frm = new rptViewer();
            // DeliveryChallanReport.Rpt is the default report and is kept for "Challan" and for
            // any text not matched below. Unmatched texts get the packing-slip header.
            frm.ReportName = "DeliveryChallanReport.Rpt";
            if (cmbPrintList.Text == "Challan")
            {
                ReportHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                frm.ReportName = "DeliveryChallanReportDouble.Rpt";
                ReportHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Challan Trasport")
            {
                frm.ReportName = "rptHasteChallan.Rpt";
                ReportHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Packing Slip-Double")
            {
                frm.ReportName = "rptPackingSlipDouble.Rpt";
                ReportHeader = "P A C K I N G   S L I P";
            }

            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
            {
                frm.ReportName = "rptPackingSlipTriplicate.Rpt";
                ReportHeader = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip")
            {
                frm.ReportName = "rptInvoiceChallan.Rpt";
                ReportHeader = "P A C K I N G   S L I P"; ;
            }
            else
            {
                ReportHeader = "P A C K I N G   S L I P";
            }
            frm.ReportPath = Program.oGlobal.RptPath;
            // This check comes after the chain above, so "Transport" uses rptTransportCopy.Rpt. It
            // keeps the packing-slip header from the final else branch.
            if (cmbPrintList.Text == "Transport")
            {
                frm.ReportName = "rptTransportCopy.Rpt";
            }
            if (chkPrintPreview.Checked == false)
            {
                frm.DirectPrint = "T";
            }


            // DMFactor comes from INI section ChallanList, key MaxCounter1, default "20".
            // Print_Challan reads MaxCounter from the same section.
            string INIDefaultCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> paras = new List<AmisysItem>();
            paras.Add(new AmisysItem("HeaderVisible", 0, strn));
            paras.Add(new AmisysItem("FooterName", 0, Program.CmpName));
            paras.Add(new AmisysItem("DMFactor", 0, INIDefaultCounter));
            paras.Add(new AmisysItem("Header", 0, ReportHeader));
            paras.Add(new AmisysItem("strIds1", 0, strIds));
            frm.ParameterList = paras;
            if (chkEmail.Checked == true)
            {
                frm.blnmail = true;
                frm.ToEmail = MailId;
                frm.Load_Function();
            }
            else
            {
                frm.Show();
            }
        }
        #endregion
        #region sendSMS
        /// <summary>
        /// Sends SMSDesc to the mobile numbers of the accounts behind the ticked invoices. The
        /// return value tells the caller whether to stop: true on no selection, a missing number or
        /// an exception, and false when every invoice was handled. Visibility is not checked, and
        /// all rows are scanned.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool retFlag = false;
                int intRows = dataGridView1.Rows.Count;
                string strIds = "";
                int intCounter = 0;
                for (int i = 0; i < intRows; i++)
                {
                    long id;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        id = 0;
                        id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + id.ToString() + ",";
                        intCounter++;
                    }
                }
                if (intCounter > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                // The read calls fill objAcc through ref and return objInv. The loop below indexes
                // both with the same i, so objAcc must hold at least as many entries as objInv, in
                // matching order.
                List<ABM6_Account.Account> objAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objInv = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds != "")
                {
                    // Only "C" reads customer numbers. Every other flag, including "S", takes the
                    // agent read.
                    if (strFlag == "C")
                    {
                        objInv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAcc, strIds);
                    }
                    else
                    {
                        objInv = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objAcc, strIds);
                    }

                    for (int i = 0; i < objInv.Count; i++)
                    {
                        // num joins the five mobile fields only to test whether any is filled. For
                        // example, Mob1 "A" and Mob3 "B" give "AB", which is non-empty, so sending
                        // goes on.
                        string num = "";
                        if (objAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && objAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            num = objAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (objAcc[i].AccDetails.CtMob2__AD_CtMob2 != null && objAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            num = num + objAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (objAcc[i].AccDetails.CtMob3__AD_CtMob3 != null && objAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            num = num + objAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (objAcc[i].AccDetails.CtMob4__AD_CtMob4 != null && objAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            num = num + objAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (objAcc[i].AccDetails.CtMob5__AD_CtMob5 != null && objAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            num = num + objAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // The first invoice whose account has no mobile ends the whole method.
                        // Messages already sent for earlier invoices stay sent.
                        if (num == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            retFlag = true;
                            return true;
                        }
                        SmsVariable clsVariable = new SmsVariable();
                        clsVariable.Prefix = objInv[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = objInv[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = objInv[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = objInv[i].Date__IM_Date;
                        clsVariable.LrNo = objInv[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = objInv[i].LRDate__IM_LRDate;
                        clsVariable.Amount = objInv[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = objInv[i].TransportName__IM_Transport;
                        clsVariable.CustName = objInv[i].CustName;
                        clsVariable.AgentName = objInv[i].AgentName;

                        // Each filled mobile field gets its own call with the same SmsVariable. An
                        // account with three numbers therefore receives three messages for one
                        // invoice.
                        if (objAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && objAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            num = objAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, num, objInv[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (objAcc[i].AccDetails.CtMob2__AD_CtMob2 != null && objAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            num = objAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, num, objInv[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (objAcc[i].AccDetails.CtMob3__AD_CtMob3 != null && objAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            num = objAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, num, objInv[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (objAcc[i].AccDetails.CtMob4__AD_CtMob4 != null && objAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            num = objAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, num, objInv[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (objAcc[i].AccDetails.CtMob5__AD_CtMob5 != null && objAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            num = objAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, num, objInv[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }
                return retFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning true from the catch makes btnSMSSeviceNew_Click stop its remaining
                // loops.
                return true;
            }
        }
        #endregion
        #region Send_Message
        /// <summary>
        /// Builds the message text from Desc, the company name and the invoice values. It sends the
        /// text through the gateway with the global SMS credentials, and logs it only when the
        /// gateway answers exactly "OK".
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string sRet = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string myStatus = "";
            myStatus = sms.SendSMS_GateWay_New(Number, sRet, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            // Any other status returns silently, so nothing is written to the outbox.
            if (myStatus == "OK")
            {
                string m_Temp = System.AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(m_Temp + @"\SMS"))
                {
                    Directory.CreateDirectory(m_Temp + @"\SMS");
                }
                if (!Directory.Exists(m_Temp + @"\SMS\Outbox"))
                {
                    Directory.CreateDirectory(m_Temp + @"\SMS\Outbox");
                }
                // Timestamp in yyyyMMdd_HHmmss form. Two messages for the same invoice within one
                // second share the same file name, and FileMode.Append adds each as its own
                // line.
                string m_Filename = DateTime.Now.Date.Year + "" + DateTime.Now.Date.Month.ToString("00") + "" + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + "" + DateTime.Now.Minute.ToString("00") + "" + DateTime.Now.Second.ToString("00");
                // The CSV name is company code, timestamp and invoice number joined by
                // underscores, under the SMS\Outbox folder of the application base directory.
                string outbox = m_Temp + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + m_Filename + "_" + InvNo + ".csv";
                FileStream fs = new FileStream(outbox, FileMode.Append, FileAccess.Write);
                StreamWriter cWrite = new StreamWriter(fs);
                // The saved line is "number,message text". It stores the filled-in message that
                // was sent.
                Desc = Number + "," + sRet;
                cWrite.WriteLine(Desc);
                cWrite.Close();
            }
        }
        #endregion
        #region btnSMSSeviceNew_Click
        /// <summary>
        /// Opens the SMS dialog for the customer of the first ticked row. It then sends SMS to
        /// customers, agents and self, or a WhatsApp message, depending on what the dialog returns.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            ABM_6.Forms.Invoice.frmsmsNew frm = null;
            try
            {
                DataGridViewRow rw = new DataGridViewRow();
                rw = dataGridView1.CurrentRow;
                intRow = rw.Index;
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }
                frm = new ABM_6.Forms.Invoice.frmsmsNew();
                bool retFlag = false;
                long CustId = 0;
                // Only the first ticked row's IM_CustId is used. The break leaves the loop as soon
                // as it is found, and CustId stays 0 when nothing is ticked.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (CustId == 0)
                        {
                            CustId = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }
                frm.CustId = CustId;
                frm.ShowDialog();
                // The dialog's account list is stored in the form field objAcc after the dialog
                // closes.
                objAcc = frm.ObjAcc;
                // ReturnSMSType 1 selects SMS. Any other value takes the WhatsApp path below.
                if (frm.ReturnSMSType == 1)
                {
                    string[] item, itemS, itemA;
                    string[] Desc, DescSelf, DescAgent;
                    item = frm.Item;
                    itemS = frm.ItemS;
                    itemA = frm.ItemA;
                    Desc = frm.SMSDescription;
                    DescSelf = frm.SMSDescriptionSelf;

                    DescAgent = frm.SMSAgentDescriptionAgent;

                    // Desc[i] is read for each index of item, so each description array must be at
                    // least as long as its item array. The order is fixed: customer texts, then
                    // agent texts, then self texts.
                    if (item != null && item.Length > 0)
                    {
                        for (int i = 0; i < item.Length; i++)
                        {
                            retFlag = sendSMS(Desc[i], "C");
                            if (retFlag)
                            {
                                return;
                            }
                        }
                    }
                    if (itemA != null && itemA.Length > 0)
                    {
                        for (int i = 0; i < itemA.Length; i++)
                        {
                            retFlag = sendSMS(DescAgent[i], "A");
                            if (retFlag)
                            {
                                return;
                            }
                        }
                    }
                    if (itemS != null && itemS.Length > 0)
                    {
                        for (int i = 0; i < itemS.Length; i++)
                        {
                            retFlag = sendSMS(DescSelf[i], "S");
                            if (retFlag)
                            {
                                return;
                            }
                        }
                    }
                    // "OK" appears only when all three loops finish without sendSMS returning
                    // true.
                    MessageBox.Show("OK");
                }
                else
                {
                    // The WhatsApp path passes the whole description and item arrays in one call,
                    // and only when descriptions exist.
                    string[] item, Desc;
                    item = frm.Item;
                    Desc = frm.SMSDescription;
                    if (Desc != null && Desc.Length > 0)
                    {
                        retFlag = sendSMS_WhatsApp(Desc, item, "C");
                        if (retFlag)
                        {
                            return;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                if (frm != null)
                {
                    frm.Dispose();
                }
            }
        }
        #endregion
    }
}
