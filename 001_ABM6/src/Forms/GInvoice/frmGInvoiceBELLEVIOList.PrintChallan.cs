/*
 * Handles the form's printing and row-maintenance actions. Each print routine scans dataGridView1
 * for rows whose first-column check box is ticked and joins their IM_Id values into one
 * comma-separated string. It sends that string, with header, footer and INI-read settings, as
 * named parameters to a report viewer, which then shows, prints directly or emails the report. The
 * report file is picked from the text of cmbPrintList, and ChkWithAddress, chkPrintPreview and
 * chkEmail drive the HeaderVisible, DirectPrint and mail settings. btnManualClear_Click sets the
 * GvId field from the current row, toggles that bill's manual-clear state through the data layer,
 * then calls Update_FillGV, which reads GvId to refetch only that invoice before GvId is reset to
 * zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOList : Form
    {
        /// <summary>
        /// Builds a period-bound GST or TCS summary over the ticked, visible rows. Unlike the other
        /// print routines here, its loop covers all Rows.Count rows rather than stopping one short
        /// of the last row.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strDtlsID;
                strDtlsID = "";
                int intSelRecs = 0;
                // The period from amPeriod is sent twice: once inside the combined "From : ... To
                // : ..." text and once as separate FromDate and ToDate parameters, both in the
                // current culture's short date format.
                DateTime fromDate = amPeriod.FromDate;
                DateTime toDate = amPeriod.ToDate;

                long intDtl;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Convert.ToBoolean turns a null cell into false, so rows whose check cell was
                    // never set are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intDtl = 0;
                        // A ticked row that is hidden is left out of the report.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // IM_Id must parse as a long; a null or non-numeric cell throws, and
                            // the catch below shows and logs the error. With ticked IDs 12 and 40,
                            // the string grows to "12,40," and is trimmed below to "12,40".
                            intDtl = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strDtlsID = strDtlsID + intDtl.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }
                // Returns before any viewer is created when no ticked, visible row was found.
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // At least one ID ends in a comma by this point, so this check always holds and
                // only strips the trailing comma.
                if (strDtlsID.Length > 0)
                {
                    strDtlsID = strDtlsID.Substring(0, strDtlsID.Length - 1);
                }

                // HeaderVisible is "Y" only while ChkWithAddress is ticked.
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                    strHeaderVisible = "Y";
                else
                    strHeaderVisible = "N";

                Reports.Master.rptViewer fvw = new Reports.Master.rptViewer();
                // The report file is chosen by an exact match on the combo text. When no entry
                // matches, this method never sets ReportName.
                if (cmbPrintList.Text == "GST Summary")
                {
                    fvw.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    fvw.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    fvw.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    fvw.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    fvw.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    fvw.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    fvw.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    fvw.ReportName = "rptSalesGSTSummary1.rpt";
                }

                // This text is sent as the Header parameter, for example "From :  01/04/2023   To
                // :  31/03/2024" under a day/month/year culture.
                string strFooterName = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();
                fvw.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> ParaList = new List<Weldano.AmisysItem>();
                ParaList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                ParaList.Add(new Weldano.AmisysItem("strIds1", 0, strDtlsID, 0));
                ParaList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParaList.Add(new Weldano.AmisysItem("Header", 0, strFooterName, 0));
                ParaList.Add(new Weldano.AmisysItem("FromDate", 0, fromDate.ToShortDateString(), 0));
                ParaList.Add(new Weldano.AmisysItem("ToDate", 0, toDate.ToShortDateString(), 0));
                // The SubHeader parameter is always added. It carries the registration filter
                // text, or an empty string when "--ALL--" is selected.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    ParaList.Add(new Weldano.AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    ParaList.Add(new Weldano.AmisysItem("SubHeader", 0, "", 0));
                }

                fvw.ParameterList = ParaList;
                // With email ticked, the viewer gets MailId as the recipient and Load_Function is
                // called instead of Show. This routine never sets DirectPrint.
                if (chkEmail.Checked == true)
                {
                    fvw.blnmail = true;
                    fvw.ToEmail = MailId;
                    fvw.Load_Function();
                }
                else
                {
                    fvw.Show();
                }

                // After the report is handed off, every tick and the Select All box are cleared so
                // the next print starts from an empty selection; a value of 0 reads back as false
                // through Convert.ToBoolean.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // Log lines take the form "Err ~ form ~ method() : message Source : source", and
                // the same text is shown to the user.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the invoice challan for the ticked, visible rows. The loop stops at Rows.Count -
        /// 1, so the last grid row is never considered. This routine ignores chkEmail and always
        /// calls Show.
        /// </summary>
        public void Print_Challan()
        {
            int intRow = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            List<long> listON = new List<long>();

            string strDtlsID = "";

            for (int i = 0; i < intRow; i++)
            {
                long intDtl = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Column 5 gates printing. Any ticked, visible row whose column-5 value is
                        // null or equals "reference" stops the whole print with a warning, even
                        // when other ticked rows are valid, and nothing is printed.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intDtl = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strDtlsID = strDtlsID + intDtl.ToString() + ",";
                            intSelRecs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // This branch runs only when intSelRecs is above zero, so there is a trailing
                // comma to strip.
                strDtlsID = strDtlsID.Substring(0, strDtlsID.Length - 1);

                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                    strHeaderVisible = "Y";
                else
                    strHeaderVisible = "N";

                Reports.Master.rptViewer fvw = new Reports.Master.rptViewer();
                fvw.ReportName = "rptInvoiceChallan.Rpt";
                fvw.ReportPath = Program.oGlobal.RptPath;

                // Direct printing is requested only when the preview box is unticked.
                if (!chkPrintPreview.Checked)
                {
                    fvw.DirectPrint = "T";
                }
                // DMFactor comes from the company INI file, section ChallanList, key MaxCounter,
                // and defaults to "20" when the key is absent. It is passed to the report as text.
                string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
                List<Weldano.AmisysItem> ParaList = new List<Weldano.AmisysItem>();
                ParaList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                ParaList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParaList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                // The Header parameter here is the selected print-list entry's own text.
                ParaList.Add(new Weldano.AmisysItem("Header", 0, cmbPrintList.Text, 0));                  
                ParaList.Add(new Weldano.AmisysItem("strIds1", 0, strDtlsID, 0));                  
                fvw.ParameterList = ParaList;
                fvw.Show();
            }
        }
        /// <summary>
        /// On close, resets the four global selection IDs to zero and stores a new form instance in
        /// Program.frmZGInvoiceList, so later uses of that field get a fresh form instead of the
        /// closed one.
        /// </summary>
        private void frmGInvoiceBELLEVIOList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceBELLEVIOList();

        }
        /// <summary>
        /// Counts ticked rows without checking visibility and returns the result through the ref
        /// arguments. The loop breaks as soon as a second tick is found, so intSelRecs ends at 0, 1
        /// or 2. intID holds the IM_Id of the last ticked row examined, and the intRow field gets
        /// that row's index. When nothing is ticked, intID keeps the caller's value. A caller can
        /// test intSelRecs == 1 to require exactly one selected invoice.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count;
                intSelRecs = 0;

                for (int i = 0; i < intRowCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            break;
                        }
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
        /// Prints the invoice report for every ticked row except the last grid row. Unlike the
        /// challan routines, it checks neither row visibility nor column 5.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int intRow = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            // The array is sized to intRow, the number of rows examined, so intSelRecs never
            // indexes past its end.
            long[] intIds = new long[intRow];
            List<long> listON = new List<long>();


            string strDtlsID = "";
            string strCompanyId = "";
            for (int i = 0; i < intRow; i++)
            {
                long intDtl = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    intDtl = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intIds[intSelRecs] = intDtl;
                    strDtlsID = strDtlsID + intDtl.ToString() + ",";
                    intSelRecs++;
                }
            }

            if (intSelRecs <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strDtlsID = strDtlsID.Substring(0, strDtlsID.Length - 1);
                // The company ID is fixed at "1" and sent to the report as strIds2.
                int intRecs = 1;
                long[] intIds1 = new long[intRecs];
                intIds1[0] = 1; strCompanyId = "1";

                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                    strHeaderVisible = "Y";
                else
                    strHeaderVisible = "N";

                Reports.Master.rptViewer fvw = new Reports.Master.rptViewer();
                fvw.ReportName = "rptInvoiceHDReport.rpt";
                fvw.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    fvw.DirectPrint = "T";
                }
                // Reads section DBSalesGInvoiceList, key MaxCounter1, defaulting to "20".
                string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<Weldano.AmisysItem> ParaList = new List<Weldano.AmisysItem>();
                ParaList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                ParaList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParaList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                ParaList.Add(new Weldano.AmisysItem("strIds1", 0, strDtlsID, 0));
                ParaList.Add(new Weldano.AmisysItem("strIds2", 0, strCompanyId, 0));
                fvw.ParameterList = ParaList;
                // With email ticked, the viewer is given MailId and Load_Function is called;
                // otherwise the report is shown.
                if (chkEmail.Checked == true)
                {
                    fvw.blnmail = true;
                    fvw.ToEmail = MailId;
                    fvw.Load_Function();
                }
                else
                {
                    fvw.Show();
                }
            }
        }

        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            // Reloads the whole grid each time the payment-days box is clicked.
            Fill_InviceGridView();
        }

        /// <summary>
        /// Toggles the manual-clear state of the bill in the current row after the user confirms,
        /// then refreshes only that row.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                // With no current row there is nothing to clear.
                if (dataGridView1.CurrentRow == null) return;
                // The last grid row is excluded, and selecting it returns without change.
                // Otherwise the intRow and GvId fields are set here, and the rest of this method
                // and Update_FillGV rely on them.
                if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else { return; }

                // Rows whose column-3 cell is LightYellow cannot be cleared. The colours are
                // compared as Color.ToString text, so a match needs the named LightYellow colour,
                // not just the same ARGB value.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                // An empty or null IM_RMClear cell counts as "F", and the same default applies to
                // Flag below.
                string strManualFlag;
                strManualFlag = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    strManualFlag = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }

                string strFlag;
                strFlag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    strFlag = dataGridView1["Flag", intRow].Value.ToString();
                }
                // The outcome depends on the two flags. Flag "C" with IM_RMClear "F" is refused as
                // already clear. IM_RMClear "T" offers to unclear the bill by sending "F". Any
                // other pair offers to clear it by sending "T". For example, Flag "C" with
                // IM_RMClear "T" reaches the unclear prompt.
                if (strFlag == "C" && strManualFlag == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                if (strManualFlag == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // The data-layer call runs only for a positive ID.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");

                                LogMessage = "Bill UnClear Successfully.";
                                System.Windows.Forms.MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            // Answering No only writes a log line; the grid is still refreshed
                            // below.
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    switch (System.Windows.Forms.MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");

                                LogMessage = "Bill  Clear Successfully.";
                                System.Windows.Forms.MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);

                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }

                // Update_FillGV must run before GvId is reset, because it reads GvId to refetch
                // the changed invoice. The refresh runs after either answer.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // amisysPeriod1 is visible only while checkBox1 is ticked.
            if (checkBox1.Checked)
                this.amisysPeriod1.Visible = true;
            else
                this.amisysPeriod1.Visible = false;
        }
        /// <summary>
        /// Refreshes a single invoice row without reloading the list. It fetches the invoice for
        /// GvId under ObjInvoiceFilter. When a row comes back, the dt row whose IM_Id equals GvId
        /// is removed and the first fetched row is imported in its place. Then dt is rebuilt sorted
        /// by IM_date and IM_InvoiceNo ascending, rebound to the grid, and recoloured. When the
        /// fetch returns no rows, only the sort and rebind happen.
        /// </summary>
        public void Update_FillGV()
        {

            DataTable dtInvoices = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtInvoices, ObjInvoiceFilter, GvId);

            if (dtInvoices.Rows.Count > 0)
            {
                // The filter compares IM_Id with GvId as quoted text, and only the first match is
                // replaced.
                DataRow[] dr2 = dt.Select("IM_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(dr2[0]);
                dt.Rows.RemoveAt(index);
                // ImportRow appends at the end of the table, which is why the sort below is needed
                // to put the refreshed row back in date and invoice-number order.
                dt.ImportRow(dtInvoices.Rows[0]);
            }

            DataView dcopy;
            dcopy = new DataView(dt);
            dcopy.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable returns a new table in the view's order; dt is replaced by it, so later
            // lookups in this class see the sorted rows.
            dt = dcopy.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            // Rebinding resets the grid's cell styling, so colours and totals are recomputed
            // afterwards.
            Set_Color_CalculateTotal();
        }

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is reloaded only when FilterFlag is "T".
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

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Recomputes colours and totals on every column-header click.
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// Prints one of several invoice layouts chosen by cmbPrintList. Row selection follows the
        /// same rules as Print_Challan: the last grid row is skipped, hidden rows are ignored, and
        /// any ticked row whose column 5 is null or "reference" cancels the print.
        /// </summary>
        public void Print_Invoice2()
        {

            int intRow = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            List<long> listON = new List<long>();

            string strDtlsID = "";

            for (int i = 0; i < intRow; i++)
            {
                long intDtl = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intDtl = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strDtlsID = strDtlsID + intDtl.ToString() + ",";
                            intSelRecs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strDtlsID = strDtlsID.Substring(0, strDtlsID.Length - 1);

                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                    strHeaderVisible = "Y";
                else
                    strHeaderVisible = "N";

                Reports.Master.rptViewer fvw = new Reports.Master.rptViewer();
                // DMFactor starts from key MaxCounter2 with default "20". Only "Invoice5" reads a
                // different key, MaxCounter5, with default "24". "Invoice9" and unmatched entries
                // keep the MaxCounter2 value, and an unmatched entry also leaves ReportName unset
                // here.
                string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter2", "20");

                if (cmbPrintList.Text == "Invoice5")
                {
                    fvw.ReportName = "rptInvoice5.Rpt";                 
                    DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter5", "24");
                }
                else if (cmbPrintList.Text == "Invoice1")
                {
                    fvw.ReportName = "rptInvoice1.Rpt";
                    DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter2", "20");
                }
                else if (cmbPrintList.Text == "Invoice2")
                {
                    fvw.ReportName = "rptInvoice2.Rpt";
                    DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter2", "20");
                }
                else if (cmbPrintList.Text == "Invoice3")
                {
                    fvw.ReportName = "rptInvoice3.Rpt";
                    DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter2", "20");
                }
                else if (cmbPrintList.Text == "Invoice4")
                {
                    fvw.ReportName = "rptInvoice4.Rpt";
                    DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter2", "20");
                }
                else if (cmbPrintList.Text == "Invoice9")
                {
                    fvw.ReportName = "rptGInvoice.Rpt";
                }
                fvw.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    fvw.DirectPrint = "T";
                }

                List<Weldano.AmisysItem> ParaList = new List<Weldano.AmisysItem>();
                ParaList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                ParaList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParaList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));                  
                ParaList.Add(new Weldano.AmisysItem("strIds1", 0, strDtlsID, 0));                  
                fvw.ParameterList = ParaList;
                // With email ticked, the report is mailed to MailId through Load_Function;
                // otherwise Show is used, and it prints directly when preview was unticked.
                if (chkEmail.Checked == true)
                {
                    fvw.blnmail = true;
                    fvw.ToEmail = MailId;
                    fvw.Load_Function();
                }
                else
                {
                    fvw.Show();
                }
            }
        }
        /// <summary>
        /// Prints delivery-challan style reports for the ticked, visible rows, using the same
        /// selection and column-5 rules as Print_Challan. The selected entry decides both the
        /// report file and the spaced-letter title sent as the Header parameter.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int intRow = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            List<long> listON = new List<long>();
            string strDtlsID = "";

            for (int i = 0; i < intRow; i++)
            {
                long intDtl = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intDtl = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strDtlsID = strDtlsID + intDtl.ToString() + ",";
                            intSelRecs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strDtlsID = strDtlsID.Substring(0, strDtlsID.Length - 1);

                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                    strHeaderVisible = "Y";
                else
                    strHeaderVisible = "N";

                // This default title stays for "Challan" and "ChallanItemList". Every other named
                // variant except "E-WayBill-Transport" sets the same title again.
                // "E-WayBill-Transport" gets the transport-slip title, and any unmatched entry
                // gets the packing-slip title with DeliveryChallanReport as its file.
                string Header1 = "D E L I V E R Y  C H A L L A N";

                Reports.Master.rptViewer fvw = new Reports.Master.rptViewer();
                fvw.ReportName = "DeliveryChallanReport.Rpt";
                if (cmbPrintList.Text == "Challan")
                {
                    Header1 = "D E L I V E R Y  C H A L L A N"; 
                }
                else if (cmbPrintList.Text == "Challan1")
                {
                    fvw.ReportName = "DeliveryChallanReport1.Rpt";
                    Header1 = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Challan(Gujarati)")
                {
                    fvw.ReportName = "DeliveryChallanReportGuj.Rpt";
                    Header1 = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    fvw.ReportName = "DeliveryChallanReportDouble.Rpt";
                    Header1 = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    fvw.ReportName = "rptHasteChallan.Rpt";
                    Header1 = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "E-WayBill-Transport")
                {
                    fvw.ReportName = "rptTransportEwaybill.Rpt";
                    Header1 = "T R A N S P O R T  S L I P";
                }
                else if (cmbPrintList.Text == "ChallanItemList")
                {
                    fvw.ReportName = "rptDeliveryChallanList.Rpt";                                              
                }
                else
                {
                    Header1 = "P A C K I N G   S L I P";
                }

                fvw.ReportPath = Program.oGlobal.RptPath;
                // "Transport" matches none of the branches above, so it keeps the packing-slip
                // title; its report file is replaced here after the chain.
                if (cmbPrintList.Text == "Transport")
                {
                    fvw.ReportName = "rptTransportCopy.Rpt";
                }
                if (!chkPrintPreview.Checked)
                {
                    fvw.DirectPrint = "T";
                }
                // Reads section ChallanList, key MaxCounter1, defaulting to "20".
                string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<Weldano.AmisysItem> ParaList = new List<Weldano.AmisysItem>();
                ParaList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                ParaList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParaList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                ParaList.Add(new Weldano.AmisysItem("Header", 0, Header1, 0));
                ParaList.Add(new Weldano.AmisysItem("strIds1", 0, strDtlsID, 0));                  
                // Only this challan routine and the GST summary pass CurrentYear to the report.
                ParaList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                fvw.ParameterList = ParaList;

                // With email ticked, the report goes to MailId through Load_Function; otherwise it
                // is shown or printed directly.
                if (chkEmail.Checked == true)
                {
                    fvw.blnmail = true;
                    fvw.ToEmail = MailId;
                    fvw.Load_Function();
                }
                else
                {
                    fvw.Show();
                }
            }
        }
    }
}
