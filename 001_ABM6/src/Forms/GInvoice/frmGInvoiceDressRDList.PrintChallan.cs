/*
 * Prints and sends reports for the invoices ticked in dataGridView1, and handles several of the
 * list form's events. Each print method walks the grid and collects the IM_Id of every row whose
 * first-column cell is true into a comma-separated id string. It then fills a
 * Reports.Master.rptViewer with a report file name, the report path and a list of AmisysItem
 * parameters, with the ids passed as strIds1. The email, WhatsApp and preview check boxes decide
 * whether the viewer mails the report, saves it to a chosen PDF path for WhatsApp, or is shown.
 * The other members clear or unclear a bill by hand, count ticked rows, send SMS for each selected
 * invoice and reset shared Program state when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using AmisysPeriodL;
using Microsoft.VisualBasic;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressRDList : Form
    {
        /// <summary>
        /// Builds one of the GST or TCS summary reports for the ticked, visible rows over the
        /// period picked in amPeriod. Output goes by email if chkEmail is checked, else to a saved
        /// PDF for WhatsApp if chkWhatsapp is checked, else to an on-screen viewer. Afterwards the
        /// tick column and chkSelectAll are reset. Any exception is shown and written to the
        /// exception log.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {

                // The period bounds are read once here and used both for the header text and for
                // the FromDate and ToDate parameters.
                string strIds = ""; int Rows1 = dataGridView1.Rows.Count - 1; DateTime DT1 = amPeriod.FromDate; DateTime DT2 = amPeriod.ToDate;
                int selRows = 0; long iID = 0;
                // Unlike the challan methods, this loop covers every grid row, including the last.
                for (Int32 i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 is the tick column; a ticked row that is hidden by a filter is
                    // skipped and not counted.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        iID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Each id is followed by a comma, so ticking rows with IM_Id 12 and 15
                            // yields "12,15," here, which is trimmed to "12,15" below.
                            iID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + iID.ToString() + ",";
                            selRows = selRows + 1;
                        }
                    }
                }
                // With nothing ticked the user is warned and no viewer is created.
                if (selRows <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // Removes the trailing comma left by the loop; the check keeps Substring from
                // running on an empty string.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }


                // The report gets "Y" to show the address header when ChkWithAddress is checked
                // and "N" otherwise.
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                Reports.Master.rptViewer obj = new Reports.Master.rptViewer();
                // The report file follows the exact text of cmbPrintList; text that matches none
                // of these seven entries leaves ReportName unset here.
                if (cmbPrintList.Text == "GST Summary")
                {
                    obj.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    obj.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    obj.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    obj.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    obj.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    obj.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    obj.ReportName = "rptSalesGSTSummary1.rpt";
                }



                // For a period running from the first to the last day of a month this reads "From
                // :  <first date>   To :  <last date>", using the short date format of the current
                // culture.
                string HeaderString = "From :  " + DT1.ToShortDateString() + "   To :  " + DT2.ToShortDateString();
                obj.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParmList = new List<AmisysItem>();
                ParmList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible));
                ParmList.Add(new AmisysItem("strIds1", 0, strIds));

                ParmList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));
                ParmList.Add(new AmisysItem("Header", 0, HeaderString));
                ParmList.Add(new AmisysItem("FromDate", 0, DT1.ToShortDateString()));
                ParmList.Add(new AmisysItem("ToDate", 0, DT2.ToShortDateString()));

                // When the registration filter is "--ALL--" an empty SubHeader is sent; otherwise
                // the filter text itself is sent.
                if (cmbRegisterd.Text.ToString() != "--ALL--")
                {
                    ParmList.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString()));
                }
                else
                {
                    ParmList.Add(new AmisysItem("SubHeader", 0, ""));
                }
                obj.ParameterList = ParmList;

                // Email takes priority over WhatsApp when both boxes are checked, and both routes
                // call Load_Function instead of Show.
                if (chkEmail.Checked == true)
                {
                    obj.blnmail = true;
                    obj.ToEmail = MailId;
                    obj.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {


                    string path = "";
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "Save PDF Files";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // ".pdf" is appended only when the chosen name lacks it. If the dialog is
                        // cancelled, nothing is sent.
                        path = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                    }
                    else
                    {
                        // Returning here skips the reset of the tick column below, so the
                        // selection stays in place after a cancelled save.
                        return;
                    }
                    obj.FileName = path;
                    obj.blnwhatapp = true;
                    obj.ToNumber = WhatsAppNo;
                    obj.Load_Function();
                }
                else
                {
                    obj.Show();
                }

                // Clearing the selection after output means the next print starts with no ticked
                // rows; this runs only if no exception was raised.
                chkSelectAll.Checked = false;
                for (Int32 i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // The logged text names the form and the method, as in "Err ~ <form name> ~
                // Print_GSTSummary()  :   <message> Source : <source>".
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the challan report rptInvoiceChallan.Rpt for the ticked, visible rows, either as
        /// a preview or straight to the printer. The whole print is refused if any ticked, visible
        /// row has a null column-5 value or the value "reference". Unlike the other print methods
        /// it has no try block and no email or WhatsApp route, and it leaves the ticks in place.
        /// </summary>
        public void Print_Challan()
        {
            int Rows1 = dataGridView1.Rows.Count - 1; int selRows = 0;
            List<long> NotPrint = new List<long>();
            string strIds = "";
            // The loop stops before the last grid row, so a tick on that row is ignored.
            for (int i = 0; i < Rows1; i++)
            {
                Int64 iID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Column 5 is read by position, so reordering the grid columns changes
                        // which value this test sees.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            iID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + iID.ToString() + ",";
                            selRows++;
                        }
                        else
                        {
                            // Returning here discards the ids already collected, and nothing is
                            // printed for the batch.
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (selRows == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                // selRows is above zero here, so strIds always holds at least one id followed by a
                // comma.
                if (strIds != "")
                    strIds = strIds.Substring(0, strIds.Length - 1);

                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked == true)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }


                Reports.Master.rptViewer obj = new Reports.Master.rptViewer();
                obj.ReportName = "rptInvoiceChallan.Rpt";
                obj.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint is set to "T" only when preview is off; otherwise it keeps the
                // viewer's own value.
                if (chkPrintPreview.Checked == false)
                {
                    obj.DirectPrint = "T";
                }
                // The line count comes from the company INI file, section ChallanList, key
                // MaxCounter, with "20" given as the default, and is passed to the report as
                // DMFactor.
                string maxLines = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

                List<AmisysItem> Letters = new List<AmisysItem>();

                Letters.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible));
                Letters.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                Letters.Add(new AmisysItem("DMFactor", 0, maxLines));
                // Here the header is the selected text of cmbPrintList itself, not a fixed title.
                Letters.Add(new AmisysItem("Header", 0, cmbPrintList.Text));
                //Setting Filter
                Letters.Add(new AmisysItem("strIds1", 0, strIds));

                obj.ParameterList = Letters;

                obj.Show();
            }
        }
        /// <summary>
        /// Zeroes the customer, item, supplier and agent ids held in Program.oGlobal so that other
        /// screens do not inherit this form's selection. It then puts a new, unshown instance in
        /// Program.frmZGInvoiceList so that the next open starts from a fresh form.
        /// </summary>
        private void frmGInvoiceDressRDList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceDressRDList();
        }

        /// <summary>
        /// Reports through its ref parameters whether zero, one or more rows are ticked. It counts
        /// ticked rows, ignoring the last grid row and not testing visibility, and stops as soon as
        /// the count reaches 2, so intSelRecs ends as 0, 1 or 2. intID holds the IM_Id of the last
        /// ticked row seen and intRow holds its index. For example, with rows 3 and 7 ticked it
        /// returns intSelRecs 2, the id of row 7 and intRow 7. With none ticked, intID keeps the
        /// value the caller passed in. Exceptions are shown and logged, and the counts stay as far
        /// as they got.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                Int32 Rows2 = dataGridView1.Rows.Count; intSelRecs = 0;
                for (Int32 i = 0; i < Rows2 - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1; intRow = i;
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
        /// Prints rptGInvoiceHDReport.rpt for the ticked rows and sends it by email, to a saved PDF
        /// for WhatsApp, or to the viewer, in that order of preference. It does not test row
        /// visibility, so ticked rows hidden by a filter are included, and it does not clear the
        /// ticks afterwards. It has no try block, so exceptions reach the caller.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int Rows1 = dataGridView1.Rows.Count - 1;

            int selRows = 0;
            // The array has one slot per scanned row, which is enough because at most Rows1 rows
            // can be ticked and selRows serves as the next free index.
            long[] lngIDs = new long[Rows1];
            List<long> NotPrint = new List<long>();
            string strIds = "";
            string strIds1 = "";
            for (int i = 0; i < Rows1; i++)
            {
                Int64 iID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    iID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    lngIDs[selRows] = iID;
                    strIds = strIds + iID.ToString() + ",";
                    selRows++;
                }
            }

            if (selRows <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            if (strIds.Length > 0)
            {
                strIds = strIds.Substring(0, strIds.Length - 1);
            }

            int LengthConfirm = 1;
            long[] TempID = new long[LengthConfirm];
            TempID[0] = 1;
            // strIds2 is always sent as "1", whatever rows are selected.
            strIds1 = "1";

            string strHeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                strHeaderVisible = "Y";
            }
            else
            {
                strHeaderVisible = "N";
            }



            Reports.Master.rptViewer obj = new Reports.Master.rptViewer();
            obj.ReportName = "rptGInvoiceHDReport.rpt";
            obj.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                obj.DirectPrint = "T";
            }
            // Unlike the challan methods, this reads key MaxCounter1 from section
            // DBSalesGInvoiceList, with "20" as the default.
            string maxLines = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

            List<AmisysItem> Letters = new List<AmisysItem>();

            Letters.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible));
            Letters.Add(new AmisysItem("FooterName", 0, Program.CmpName));
            Letters.Add(new AmisysItem("DMFactor", 0, maxLines));
            //Setting Filter
            Letters.Add(new AmisysItem("strIds1", 0, strIds));
            Letters.Add(new AmisysItem("strIds2", 0, strIds1));

            Letters.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));
            obj.ParameterList = Letters;

            if (chkEmail.Checked == true)
            {


                obj.blnmail = true;
                obj.ToEmail = MailId;

                obj.Load_Function();
            }
            else if (chkWhatsapp.Checked == true)
            {

                string path = "";
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Title = "Save PDF Files";
                // A cancelled save dialog returns without sending. A name without ".pdf" gets the
                // extension added, so "inv" becomes "inv.pdf", while "inv.PDF" is kept as it is.
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    path = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                }
                else
                {
                    return;
                }
                obj.FileName = path;


                obj.blnwhatapp = true;
                obj.ToNumber = WhatsAppNo;
                obj.Load_Function();
            }
            else
            {
                obj.Show();
            }
        }

        /// <summary>
        /// Reloads the invoice grid whenever the payment-days box is clicked, so that the grid
        /// reflects the box's new state.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Toggles the manual clear mark of the current row's bill after the user confirms. A bill
        /// marked "T" in IM_RMClear can be uncleared to "F", and any other bill can be cleared to
        /// "T". The grid is reloaded afterwards whichever answer was given, and GvId is reset to 0.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null) { return; }
                // The last grid row is refused here, just as the case of no current row is refused
                // above.
                if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // A light yellow back colour on column 3 marks a row that cannot be cleared; the
                // check compares the string forms of the two colours.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                // Empty or null cells default to "F", so a row with no clear data is treated as
                // not cleared.
                string strCleared = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    strCleared = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                string strPaymentCleared = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    strPaymentCleared = dataGridView1["Flag", intRow].Value.ToString();
                }
                // A bill whose Flag is "C" and that is not manually cleared counts as already
                // cleared and is left alone. For example, a row with Flag "C" and IM_RMClear "T"
                // is not stopped here and goes on to the unclear prompt.
                if (strPaymentCleared == "C" && strCleared == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                if (strCleared == "T")
                {
                    DialogResult dr = MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dr)
                    {
                        case DialogResult.Yes:
                            // GvId was set from the current row above; this check keeps an id of 0
                            // from reaching the data layer.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            // The No answer is only logged, and the grid is still reloaded below.
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    DialogResult dr = MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dr)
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
                // Reloading refreshes the grid after any change, and resetting GvId keeps the id
                // from carrying over into the next click.
                Update_FillGV(); GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the period picker only while checkBox1 is checked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                this.amisysPeriod1.Visible = true;
            }
            else
            {
                this.amisysPeriod1.Visible = false;
            }
        }
        /// <summary>
        /// Refills the grid on a commission change only while FilterFlag is "T"; for any other flag
        /// value the change does not trigger a reload.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs after a column header click, which may have reordered the rows, so the colours and
        /// totals are set again.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Prints a challan, packing slip or transport report chosen by cmbPrintList for the
        /// ticked, visible rows, passing a fixed title line as Header. Row selection and the
        /// "reference" refusal work as in Print_Challan, and output follows the email, WhatsApp,
        /// viewer order. DirectPrint applies when preview is off. It also adds GST, company and
        /// place parameters that the other print methods do not send.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int Rows1 = dataGridView1.Rows.Count - 1; int selRows = 0;
            List<long> NotPrint = new List<long>();
            string strIds = "";
            for (int i = 0; i < Rows1; i++)
            {
                Int64 iID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            iID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + iID.ToString() + ",";
                            selRows++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (selRows == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                if (strIds != "")
                    strIds = strIds.Substring(0, strIds.Length - 1);

                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked == true)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                // These defaults cover any text not listed below: the report stays
                // DeliveryChallanReport.Rpt, and the final else branch sets the packing slip
                // title.
                string PrintChallanLine = "D E L I V E R Y  C H A L L A N";
                Reports.Master.rptViewer obj = new Reports.Master.rptViewer();
                obj.ReportName = "DeliveryChallanReport.Rpt";
                if (cmbPrintList.Text == "Challan")
                {
                    PrintChallanLine = "D E L I V E R Y  C H A L L A N";
                    obj.ReportName = "rptInvoiceChallan.Rpt";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    obj.ReportName = "DeliveryChallanReport.Rpt";
                    PrintChallanLine = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    obj.ReportName = "rptPackingSlipDouble.Rpt";
                    PrintChallanLine = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                {
                    obj.ReportName = "rptPackingSlipTriplicate.Rpt";
                    PrintChallanLine = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    obj.ReportName = "rptInvoiceChallan.Rpt";
                    PrintChallanLine = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    obj.ReportName = "rptHasteChallan.Rpt";
                    PrintChallanLine = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Challan-Image")
                {
                    // For "Challan-Image" the item images for the selected ids are prepared
                    // through the data layer before the report is set up, so this step runs even
                    // if a later WhatsApp save is cancelled.
                    Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptItemImages(strIds);
                    obj.ReportName = "rptInvoiceChallanReportImages.Rpt";
                    PrintChallanLine = "D E L I V E R Y  C H A L L A N";
                }

                else if (cmbPrintList.Text == "E-WayBill-Transport")
                {

                    obj.ReportName = "rptTransportEwaybill.Rpt";
                    PrintChallanLine = "T R A N S P O R T  S L I P";
                }
                else
                {
                    PrintChallanLine = "P A C K I N G   S L I P";
                }
                obj.ReportPath = Program.oGlobal.RptPath;
                // Because this is checked after the chain, "Transport" first falls into the else
                // above, so it prints rptTransportCopy.Rpt with the packing slip title.
                if (cmbPrintList.Text == "Transport")
                {
                    obj.ReportName = "rptTransportCopy.Rpt";
                }



                if (chkPrintPreview.Checked == false)
                {
                    obj.DirectPrint = "T";
                }
                // Reads MaxCounter1 from section ChallanList, which is a different key from the
                // MaxCounter used by Print_Challan.
                string maxLines = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                // Built as "<city>,<state>-<pincode>" from the form's address settings and sent as
                // Place.
                string City = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;

                List<AmisysItem> Letters = new List<AmisysItem>();

                Letters.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible));
                Letters.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                Letters.Add(new AmisysItem("DMFactor", 0, maxLines));
                Letters.Add(new AmisysItem("Header", 0, PrintChallanLine));
                //Setting Filter
                Letters.Add(new AmisysItem("strIds1", 0, strIds));
                Letters.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));
                // The same GST number is sent under both strGSTNo and GSTNo.
                Letters.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo));
                Letters.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo));
                Letters.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName));

                Letters.Add(new AmisysItem("Place", 0, City));
                // State and StateCode are fixed values here and are not read from settings.
                Letters.Add(new AmisysItem("State", 0, "Gujarat"));
                Letters.Add(new AmisysItem("StateCode", 0, "24"));

                obj.ParameterList = Letters;
                if (chkEmail.Checked == true)
                {
                    obj.blnmail = true;
                    obj.ToEmail = MailId;
                    obj.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {

                    string path = "";
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "Save PDF Files";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        path = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    obj.FileName = path;
                    obj.blnwhatapp = true;
                    obj.ToNumber = WhatsAppNo;
                    obj.Load_Function();
                }
                else
                {
                    obj.Show();
                }

            }
        }
        /// <summary>
        /// Sends the SMS text SMSDesc for each ticked invoice to every mobile number on the linked
        /// account, which is the customer's account when strFlag is "C" and the agent's otherwise.
        /// It returns true when nothing is ticked, when an account has no number, or when an
        /// exception occurs, and false after the messages are sent. Stopping on a missing number
        /// leaves earlier invoices already messaged and later ones untouched.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool bln = false;
                // This loop scans every grid row and does not test visibility.
                int Rows1 = dataGridView1.Rows.Count;
                string strIds = "";
                int selRows = 0;
                for (int i = 0; i < Rows1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 iID = 0;
                        iID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + iID.ToString() + ",";
                        selRows++;
                    }
                }

                if (selRows > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // An empty selection returns true after the message, the same value used for
                    // the other early stops.
                    return true;
                }
                List<ABM6_Account.Account> AccDataList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> LstInvoice = new List<ABM6_Invoice.Defination.Invoice>();


                if (strIds != "")
                {
                    if (strFlag == "C")
                    {
                        // The invoice list and AccDataList are read together and then used by the
                        // same index i, so the two must come back with the same length and order.
                        LstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccDataList, strIds);
                    }
                    else
                    {
                        LstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref AccDataList, strIds);
                    }
                    for (int i = 0; i < LstInvoice.Count; i++)
                    {
                        string MobNos = "";
                        // The five numbers are joined only to test whether any exists; the joined
                        // string is never used as a recipient.
                        if (AccDataList[i].AccDetails.CtMob1__AD_CtMob1 != null && AccDataList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            MobNos = AccDataList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (AccDataList[i].AccDetails.CtMob2__AD_CtMob2 != null && AccDataList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            MobNos = MobNos + AccDataList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (AccDataList[i].AccDetails.CtMob3__AD_CtMob3 != null && AccDataList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            MobNos = MobNos + AccDataList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (AccDataList[i].AccDetails.CtMob4__AD_CtMob4 != null && AccDataList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            MobNos = MobNos + AccDataList[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (AccDataList[i].AccDetails.CtMob5__AD_CtMob5 != null && AccDataList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            MobNos = MobNos + AccDataList[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // A single account with no numbers ends the whole run and returns true.
                        if (MobNos == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            bln = true;
                            return true;
                        }

                        // The invoice fields are copied once per invoice, and the same SmsVariable
                        // goes with each of that invoice's numbers.
                        SmsVariable strVar = new SmsVariable();
                        strVar.Prefix = LstInvoice[i].Prefix__IM_Prefix;
                        strVar.InvNo = LstInvoice[i].InvNo__IM_InvNo;
                        strVar.InvoiceNo = LstInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        strVar.InvDate = LstInvoice[i].Date__IM_Date;
                        strVar.LrNo = LstInvoice[i].LRNo__IM_LRNo;
                        strVar.LrDate = LstInvoice[i].LRDate__IM_LRDate;
                        strVar.Amount = LstInvoice[i].BillAmt__IM_BillAmt;
                        strVar.TransportName = LstInvoice[i].TransportName__IM_Transport;
                        strVar.CustName = LstInvoice[i].CustName;
                        strVar.AgentName = LstInvoice[i].AgentName;
                        // Each non-empty number gets its own Send_Message call, so an account with
                        // three numbers receives three messages.
                        if (AccDataList[i].AccDetails.CtMob1__AD_CtMob1 != null && AccDataList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            MobNos = AccDataList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message( SMSDesc, MobNos, LstInvoice[i].InvNo__IM_InvNo.ToString(), strVar);
                        }
                        if (AccDataList[i].AccDetails.CtMob2__AD_CtMob2 != null && AccDataList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            MobNos = AccDataList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, MobNos, LstInvoice[i].InvNo__IM_InvNo.ToString(), strVar);

                        }
                        if (AccDataList[i].AccDetails.CtMob3__AD_CtMob3 != null && AccDataList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            MobNos = AccDataList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, MobNos, LstInvoice[i].InvNo__IM_InvNo.ToString(), strVar);

                        }
                        if (AccDataList[i].AccDetails.CtMob4__AD_CtMob4 != null && AccDataList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            MobNos = AccDataList[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, MobNos, LstInvoice[i].InvNo__IM_InvNo.ToString(), strVar);

                        }
                        if (AccDataList[i].AccDetails.CtMob5__AD_CtMob5 != null && AccDataList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            MobNos = AccDataList[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, MobNos, LstInvoice[i].InvNo__IM_InvNo.ToString(), strVar);
                        }
                    }
                }
                return bln;
            }
            catch (Exception ex)
            {
                // The exception is shown and logged, and the method returns true, as it does for
                // the other early stops.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }


    }
}
