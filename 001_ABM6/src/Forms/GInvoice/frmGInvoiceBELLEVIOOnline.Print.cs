/*
 * Prints the invoices ticked in dataGridView1 through a rptViewer form, and lets the user manually
 * clear or unclear a single bill. Each print method walks the grid and keeps rows that are ticked
 * in column 0 and visible. It joins their IM_Id values into a comma-separated string, picks a
 * report file from the text of cmbPrintList, and builds a list of AmisysItem parameters. It then
 * either shows the viewer or, when chkEmail is ticked, sets the mail fields and calls
 * Load_Function. The manual clear path sets the shared GvId field, writes the clear flag, then
 * calls Update_FillGV, which reloads just that one row into dt using GvId; GvId is reset to 0
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Reflection;

using Weldano;

using ABM_6.Reports.Master;

using ClassLibrary1;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOOnlineList  
    {
        #region Print
        /// <summary>
        /// Prints one of several GST or TCS summary reports for the ticked, visible invoices, with
        /// the period taken from amPeriod. Afterwards it unticks every row.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIDs = "";
                int SelRecs = dataGridView1.Rows.Count - 1;
                DateTime Mdtfrom = amPeriod.FromDate;
                DateTime Mdtto = amPeriod.ToDate;

                int intCount = 0;
                long intID = 0;
                // This loop runs over every grid row, the last one included, unlike the other
                // print methods. A row whose column 0 value is null still fails the test, because
                // Convert.ToBoolean(null) returns false.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // intID is reset for each ticked row, so a hidden row never carries over
                        // the previous row's ID.
                        intID = 0;
                        // A row that is ticked but hidden by filtering is skipped, so only what
                        // the user can see gets printed.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // If IM_Id is empty, long.Parse throws; the catch below logs the error
                            // and no report is opened.
                            intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIDs = strIDs + intID.ToString() + ",";
                            intCount = intCount + 1;
                        }
                    }
                }

                // With nothing selected, the method returns before any viewer form is created.
                if (intCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // This removes the trailing comma left by the loop, for example "12,15,20,"
                // becomes "12,15,20", so the report receives a clean ID list.
                if (strIDs.Length > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }

                // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise; the report
                // receives it as a string flag.
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                // The report is chosen by an exact match on the combo text. Text that matches none
                // of the branches leaves ReportName at whatever value the new rptViewer starts
                // with.
                rptViewer frm = new rptViewer();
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
                else  if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    frm.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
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
                // Header text example: for 1 April to 30 June it reads "From :  01-04-2024   To :
                // 30-06-2024" in a dd-MM-yyyy culture. The dates are formatted with the current
                // culture's short date pattern.
                string Gstr = "From :  " + Mdtfrom.ToShortDateString() + "   To :  " + Mdtto.ToShortDateString();

                frm.ReportPath = Program.oGlobal.RptPath;

                // The report reads each named AmisysItem, so these names must match the parameter
                // names in the .rpt files.
                List<AmisysItem> weldanoItems = new List<AmisysItem>();
                weldanoItems.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                weldanoItems.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                weldanoItems.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                weldanoItems.Add(new AmisysItem("Header", 0, Gstr, 0));
                weldanoItems.Add(new AmisysItem("FromDate", 0, Mdtfrom.ToShortDateString(), 0));
                weldanoItems.Add(new AmisysItem("ToDate", 0, Mdtto.ToShortDateString(), 0));
                // SubHeader carries the registered filter text, or an empty string when "--ALL--"
                // is chosen, so no sub-heading is printed for the unfiltered list.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    weldanoItems.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    weldanoItems.Add(new AmisysItem("SubHeader", 0, "", 0));
                }

                frm.ParameterList = weldanoItems;

                // When emailing, Load_Function is called instead of Show, with the recipient taken
                // from the form's MailId field. Unlike the other print methods, this one never
                // sets DirectPrint.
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

                // The selection is cleared on both the email path and the show path. Setting
                // column 0 to 0 makes Convert.ToBoolean return false, so later calls see no ticked
                // rows.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;

                }
            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ <form name> ~  Print_GSTSummary()  :
                // <message> Source : <source>". The same text is shown to the user and written to
                // the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Prints the invoice challan for the ticked, visible rows. The loop stops before the last
        /// grid row. If any selected row's column 5 is null or equals "reference", the whole print
        /// is refused.
        /// </summary>
        public void Print_Challan()
        {
            int SelRecs = dataGridView1.Rows.Count - 1;
            int SeLTotRecs = 0;
            List<long> Rw = new List<long>();
            string strIDs = "";
            for (int i = 0; i < SelRecs; i++)
            {
                long intID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // One rejected row aborts the print at once, and no report is produced
                        // even for the valid rows that were already collected.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIDs = strIDs + intID.ToString() + ",";
                            SeLTotRecs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            // The else branch runs only when at least one ID was appended, so the Substring below
            // always has a trailing comma to remove.
            if (SeLTotRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strIDs = strIDs.Substring(0, strIDs.Length - 1);
                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                rptViewer frm = new rptViewer();
                frm.ReportName = "rptInvoiceChallan.Rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                // With print preview unticked, DirectPrint is set to "T"; otherwise it is left at
                // the viewer's own value.
                if (!chkPrintPreview.Checked)
                {
                    frm.DirectPrint = "T";
                }

                // DMFactor comes from the ChallanList / MaxCounter setting in the company INI
                // file, with "20" passed as the default.
                string strValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList",
"MaxCounter", "20");

                List<AmisysItem> weldanoItems = new List<AmisysItem>();
                weldanoItems.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                weldanoItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                weldanoItems.Add(new AmisysItem("DMFactor", 0, strValue, 0));
                // Header receives the chosen print-list text itself, not a fixed title.
                weldanoItems.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                weldanoItems.Add(new AmisysItem("strIds1", 0, strIDs, 0));

                frm.ParameterList = weldanoItems;

                // This method has no email branch; the viewer is always shown.
                frm.Show();

            }
        }
        /// <summary>
        /// On close, the global selected customer, item, supplier and agent IDs are reset to 0. A
        /// fresh list form is then stored in Program.frmZGInvoiceList, so the next open uses a new
        /// instance instead of the closed one.
        /// </summary>
        private void frmGInvoiceBELLEVIOOnlineList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceBELLEVIOOnlineList();
        }
        /// <summary>
        /// Reports how many invoices are ticked, and the ID and row of the last one found. Counting
        /// stops as soon as a second ticked row is seen, so intSelRecs ends as 0, 1 or 2, which
        /// lets a caller tell none, exactly one, or more than one. Example: with rows 3 and 7
        /// ticked, the result is intSelRecs = 2, intID = the IM_Id of row 7, and intRow = 7.
        /// Visibility is not checked. When no row is ticked, intID keeps the caller's value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int RecTotal = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // The bound RecTotal - 1 leaves out the last grid row.
                for (int i = 0; i < RecTotal - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;

                        intRow = i;

                        if (intSelRecs > 1)
                            return;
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
        /// Prints the rptInvoiceHDReport report for the ticked, visible rows and can email it like
        /// the other methods. The ID array is sized to the row count minus one, and that is also
        /// the loop bound, so SeLTotRecs can never index past its end.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int SelRecs = dataGridView1.Rows.Count - 1;
            int SeLTotRecs = 0;
            long[] intID = new long[SelRecs];
            List<long> Rw = new List<long>();
            string strIDs = "";
            string strIDs1 = "";

            // As in the other print methods, only ticked rows that are visible are printed;
            // rows filtered out of view are skipped.
            for (int i = 0; i < SelRecs; i++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true && dataGridView1.Rows[i].Visible)
                {
                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intID[SeLTotRecs] = Id;
                    strIDs = strIDs + Id.ToString() + ",";
                    SeLTotRecs++;
                }
            }

            // With no ticked, visible row, the method warns and returns before any viewer is
            // built.
            if (SeLTotRecs <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The trailing comma is removed, for example "5,9," becomes "5,9".
            if (strIDs.Length > 0)
            {
                strIDs = strIDs.Substring(0, strIDs.Length - 1);
            }

            int intCount = 1;
            long[] arrJWId = new long[intCount];
            arrJWId[0] = 1;
            // strIds2 is always sent as "1", whatever is selected.
            strIDs1 = "1";

            string strHeaderVisible = "N";
            if (ChkWithAddress.Checked)
            {
                strHeaderVisible = "Y";
            }
            else
            {
                strHeaderVisible = "N";
            }

            rptViewer frm = new rptViewer();
            frm.ReportName = "rptInvoiceHDReport.rpt";
            frm.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                frm.DirectPrint = "T";
            }

            // This report's DMFactor comes from DBSalesGInvoiceList / MaxCounter1, with "20" as
            // the default.
            string strValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
"MaxCounter1", "20");

            List<AmisysItem> weldanoItems = new List<AmisysItem>();
            weldanoItems.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
            weldanoItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            weldanoItems.Add(new AmisysItem("DMFactor", 0, strValue, 0));
            weldanoItems.Add(new AmisysItem("strIds1", 0, strIDs, 0));
            weldanoItems.Add(new AmisysItem("strIds2", 0, strIDs1, 0));

            frm.ParameterList=weldanoItems;
        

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
        /// <summary>
        /// Clicking the payment-days checkbox reloads the whole grid through Fill_InviceGridView.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
        #endregion Print
        #region Button Events

        /// <summary>
        /// Toggles the manual-clear flag of the current row's bill after asking the user to
        /// confirm. It then refreshes only that row. The order matters: GvId must be set here
        /// before Update_FillGV runs, and it is reset to 0 afterwards.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow != null)
                {
                    // If the current row is the grid's last row, the method returns, so no bill is
                    // cleared from that row.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;

                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }



                // A row whose column 3 background is LightYellow is blocked from clearing. The
                // colours are compared through their ToString text.
                if (dataGridView1[3,intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;

                }
                

                 // An IM_RMClear value that is null or empty counts as "F", meaning not manually
                 // cleared.
                 string strRMClear = "F";
                 if (dataGridView1["IM_RMClear", intRow].Value != null)
                 {
                     if (dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                     {
                         strRMClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                     }
                 }

                 // A Flag value that is null or empty also defaults to "F".
                 string strRMrec = "F";
                 if (dataGridView1["Flag", intRow].Value != null)
                 {
                     if (dataGridView1["Flag", intRow].Value.ToString() != "")
                     {
                         strRMrec = dataGridView1["Flag", intRow].Value.ToString();
                     }
                 }

                 // A Flag of "C" without a manual clear means the bill is already cleared by other
                 // means, so nothing is offered. Example: Flag "C" with RMClear "T" skips this
                 // check and goes on to offer an unclear.
                 if (strRMrec == "C" && strRMClear == "F")
                 {
                     MessageBox.Show("This bill is already Clear");
                     return;
                 }

                // When RMClear is "T", the user is offered an unclear, which writes "F". Every
                // other value is offered a clear, which writes "T".
                if (strRMClear == "T")
                {
                    DialogResult dlgResult = MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?"
                           , "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dlgResult)
                    {
                        case DialogResult.Yes:
                            // This guard skips the database write when no ID was read.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";

                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            // Choosing No only writes a log line; the bill is left unchanged.
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    DialogResult dlgResult = MessageBox.Show("Are You sure want to Clear this Record", "Confirmation"
                           , MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dlgResult)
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
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                // The row is reloaded even when the user chose No, so the grid reflects the
                // current database state.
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

        /// <summary>
        /// The checkbox shows or hides weldanoPeriod1 to match its checked state.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                weldanoPeriod1.Visible = true;
            }
            else
            {
                weldanoPeriod1.Visible = false;
            }
        }

        /// <summary>
        /// Reloads one invoice, identified by GvId, from the database, and swaps it into the cached
        /// table dt. The grid is then rebuilt, re-sorted and re-coloured. If the reload returns no
        /// rows, dt is only re-sorted and rebound.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtNew = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtNew, ObjInvoiceFilter, GvId);


            if (dtNew.Rows.Count > 0)
            {
                // The old copy is found by IM_Id and removed. ImportRow then appends the fresh
                // copy at the end of dt, and the sort below moves it back into place.
                DataRow[] foundrows = dt.Select("IM_Id='" + GvId + "'");
                int RwIndex = dt.Rows.IndexOf(foundrows[0]);
                dt.Rows.RemoveAt(RwIndex);
                dt.ImportRow(dtNew.Rows[0]);
            }

            // Sorting by date and then invoice number restores the order after the swap. Example:
            // rows dated 1, 2 and 3, with the second one replaced, become 1, 3, 2 after the import
            // and 1, 2, 3 after sorting. ToTable produces a new table, and that table replaces dt.
            DataView dView = new DataView(dt);
            dView.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dView.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            // After rebinding, Set_Color_CalculateTotal is called again so the row colours and
            // totals match the new data.
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        #endregion Button Events

        #region Control Events
        
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only while FilterFlag is "T"; otherwise changing the
                // selection has no effect.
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

        /// <summary>
        /// After a column header click, colours and totals are recalculated for the grid's new row
        /// order.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
          Set_Color_CalculateTotal(); 
        }



        #endregion Control Events

        #region Print_Invoice2
        /// <summary>
        /// Prints one of the invoice layouts chosen in cmbPrintList for the ticked, visible rows.
        /// It uses the same selection rules as Print_Challan: the last row is excluded, and any row
        /// whose column 5 is null or equals "reference" aborts the print.
        /// </summary>
        public void Print_Invoice2()
        {
            int SelRecs = dataGridView1.Rows.Count - 1;
            int SeLTotRecs = 0;
            List<long> Rw = new List<long>();
            string strIDs = "";
            for (int i = 0; i < SelRecs; i++)
            {
                long intID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIDs = strIDs + intID.ToString() + ",";
                            SeLTotRecs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            if (SeLTotRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strIDs = strIDs.Substring(0, strIDs.Length - 1);
                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                rptViewer frm = new rptViewer();

                // This first read, from MaxCounter2 with default "20", is the DMFactor that
                // Invoice9 and any unmatched text end up using.
                string strValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
    "MaxCounter2", "20");



                // Invoice5 uses MaxCounter5 with a default of "24". Invoice1 to Invoice4 read
                // MaxCounter2 again.
                if (cmbPrintList.Text == "Invoice5")
                {
                    frm.ReportName = "rptInvoice5.Rpt";
                    strValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
            "MaxCounter5", "24");
                }
                else if (cmbPrintList.Text == "Invoice1")
                {
                    frm.ReportName = "rptInvoice1.Rpt";

                    strValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
 "MaxCounter2", "20");
                }
                else if (cmbPrintList.Text == "Invoice2")
                {
                    frm.ReportName = "rptInvoice2.Rpt";

                    strValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
 "MaxCounter2", "20");

                }
                else if (cmbPrintList.Text == "Invoice3")
                {
                    frm.ReportName = "rptInvoice3.Rpt";

                    strValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
 "MaxCounter2", "20");

                }
                else if (cmbPrintList.Text == "Invoice4")
                {
                    frm.ReportName = "rptInvoice4.Rpt";

                    strValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
 "MaxCounter2", "20");
                }
                else  if (cmbPrintList.Text == "Invoice9")
                {
                    // Invoice9 changes only the report file and keeps the DMFactor read earlier.
                    frm.ReportName = "rptGInvoice.Rpt";
                }

                frm.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    frm.DirectPrint = "T";
                }
                List<AmisysItem> weldanoItems = new List<AmisysItem>();
                weldanoItems.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                weldanoItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                weldanoItems.Add(new AmisysItem("DMFactor", 0, strValue, 0));
                weldanoItems.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                frm.ParameterList = weldanoItems;
               
                // As in the other print methods, a ticked email box sends the report through
                // Load_Function instead of showing it.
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
        }
        #endregion Print_Invoice2

        #region Print_DelivaryChallan_Double
        /// <summary>
        /// Prints a delivery challan, transport slip or packing slip for the ticked, visible rows.
        /// The selection rules are the same as the invoice prints. The report file and the
        /// spaced-out header title both depend on the print-list text.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int SelRecs = dataGridView1.Rows.Count - 1;
            int SeLTotRecs = 0;
            List<long> Rw = new List<long>();
            string strIDs = "";
            for (int i = 0; i < SelRecs; i++)
            {
                long intID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIDs = strIDs + intID.ToString() + ",";
                            SeLTotRecs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            if (SeLTotRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strIDs = strIDs.Substring(0, strIDs.Length - 1);
                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                string strHdr = "D E L I V E R Y  C H A L L A N";

                rptViewer frm = new rptViewer();
                // DeliveryChallanReport.Rpt is the default report; it is kept for "Challan" and
                // for any text that matches no branch.
                frm.ReportName = "DeliveryChallanReport.Rpt";
                if (cmbPrintList.Text == "Challan")
                {
                    strHdr = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Challan1")
                {
                    frm.ReportName = "DeliveryChallanReport1.Rpt";
                    strHdr = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Challan(Gujarati)")
                {
                    frm.ReportName = "DeliveryChallanReportGuj.Rpt";
                    strHdr = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    frm.ReportName = "DeliveryChallanReportDouble.Rpt";
                    strHdr = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    frm.ReportName = "rptHasteChallan.Rpt";
                    strHdr = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "E-WayBill-Transport")
                {
                    frm.ReportName = "rptTransportEwaybill.Rpt";
                    strHdr = "T R A N S P O R T  S L I P";
                }
                else if (cmbPrintList.Text == "ChallanItemList")
                {
                    // ChallanItemList changes only the report and keeps the initial delivery
                    // challan header.
                    frm.ReportName = "rptDeliveryChallanList.Rpt";
                }
                else
                {
                    // Unmatched text prints the default report with a packing slip header.
                    strHdr = "P A C K I N G   S L I P";
                }

                frm.ReportPath = Program.oGlobal.RptPath;
                // This check runs after the chain. Tracing "Transport": it first falls into the
                // else branch, which sets the packing slip header, and then the report is replaced
                // with rptTransportCopy.Rpt, so it prints with the packing slip title.
                if (cmbPrintList.Text == "Transport")
                {
                    frm.ReportName = "rptTransportCopy.Rpt";
                }
                if (!chkPrintPreview.Checked)
                {
                    frm.DirectPrint = "T";
                }
                
                // DMFactor for challans comes from ChallanList / MaxCounter1, with "20" as the
                // default.
                string strValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList","MaxCounter1", "20");

                List<AmisysItem> weldanoItems = new List<AmisysItem>();
                weldanoItems.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                weldanoItems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                weldanoItems.Add(new AmisysItem("DMFactor", 0, strValue, 0));
                weldanoItems.Add(new AmisysItem("Header", 0, strHdr, 0));
                weldanoItems.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                // CurrentYear is passed here, as it is in the GST summary.
                weldanoItems.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                frm.ParameterList=weldanoItems;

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
        }
        #endregion Print_DelivaryChallan_Double
    
    }
}
