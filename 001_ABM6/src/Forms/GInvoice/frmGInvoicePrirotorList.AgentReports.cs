/*
 * Builds and launches printed invoice, agent and GST reports from the rows ticked in
 * dataGridView1, and handles the grid, search box, agent list and filter events that reload it.
 * Most print methods walk the grid themselves: they keep rows whose column-0 checkbox is true and
 * that are visible, read their IM_Id values and join them into a comma-separated string, while
 * Print_InvoiceListdetail gets its string from Get_Selected_Invoices. The staged methods hand that
 * string to Program.ObjInvoiceDL and then open rptViewerCustomer with the machine id. The "New"
 * methods and Print_GSTSummary instead pass the string and Y/N flags straight to rptViewer as
 * named parameters. The filter handlers reload the grid through Fill_InviceGridView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM_6.Reports.Master;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using System.Data.OleDb;
using CrystalDecisions.CrystalReports.Engine;

using System.Reflection;
using AmisysPeriodL;
using ABM_6.Forms.Invoice;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePrirotorList : Form
    {
        /// <summary>
        /// Prints or previews InvoiceListDetail.rpt for the ticked invoices. A ticked, visible row
        /// with "reference" in column 5 stops the whole job. Otherwise it gets the id string from
        /// Get_Selected_Invoices, runs the two staging calls and then either sends the report
        /// straight to the printer or opens a preview, depending on chkPrintPreview.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {

                int intCount = dataGridView1.Rows.Count;
                string strBuff = "";


                List<Int64> list = new List<Int64>();
                DataGridViewRow dgrow = new DataGridViewRow();
                // Stores the current row's index in the form-level intRow field before any
                // printing starts.
                dgrow = dataGridView1.CurrentRow;
                intRow = dgrow.Index;
                String strIds = "";
                int intSaveFlag = 0;
                int a = 0;
                // This pass only validates and collects nothing, so nothing is staged or printed
                // if it finds a blocked row. Hidden rows are skipped even when ticked, so a row
                // hidden by the search filter cannot block the print.
                for (int i = 0; i < intCount; i++)
                {

                    // Convert.ToBoolean reads the checkbox cell, and a value of 0 or false counts
                    // as unticked. The reset loop at the end relies on this by writing 0.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                // The marker is compared as an exact, case-sensitive string, and a
                                // null column-5 cell is passed over.
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }

                        }
                    }
                }
                // Get_Selected_Invoices returns the id string and sets intSaveFlag by reference. A
                // value of zero or less is treated as no selection, and the method returns before
                // touching the staging table.
                strIds = Get_Selected_Invoices(ref intSaveFlag);
                if (intSaveFlag <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The delete with argument 0 and the insert of the selected ids both run before
                // the viewer is created, so the report is only built after both calls have
                // returned.
                int intQueryResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                intQueryResult = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strIds);

                ABM_6.Reports.Master.rptViewerCustomer f = new Reports.Master.rptViewerCustomer();
                f.ReportName = "InvoiceListDetail.rpt";
                strBuff = "InvoiceListDetail.rpt";
                f.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but only slot 0 of the ten-slot paValues
                // array is filled, with the machine id. The same count of 3 goes to the
                // direct-print call.
                f.ParameterFieldCount = 3;
                string[] paValues = new string[10];
                paValues[0] = Program.oGlobal.MacId.ToString();


                // When the preview box is unticked, the report file name, path, field count and
                // values go to the static MyDirect_PrintToPrinter. When it is ticked, the viewer's
                // first item is set to the machine id and the viewer is shown without blocking.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strBuff, Program.oGlobal.RptPath, 3, paValues);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    f.item[0] = Program.oGlobal.MacId.ToString();
                    f.Show();
                }
                // Resets the selection after printing. chkSelectAll is cleared and every row's
                // checkbox cell, hidden rows included, is set to 0, so the next run starts with
                // nothing ticked.
                int intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                // Every handler in this form uses the same error path. The text is built from the
                // form name, the running method's name obtained through reflection, the exception
                // message and its source, and it is then shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Shows rptInvoiceDetailsList.rpt through rptViewer with named parameters, without
        /// touching a staging table. It checks for the "reference" marker, gathers the ticked
        /// visible ids and turns the address and payment-days checkboxes into Y/N flags. It then
        /// emails the report, exports it for WhatsApp, or previews it.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds = "";
                // intCount is one less than the row count, so the validation loop skips the grid's
                // last row and arrid gets that many slots. The id loop below still walks every
                // row.
                int intCount = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < intCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }

                        }
                    }
                }

                // The period comes from the amPeriod control and is used only for the header text.
                DateTime fromdt = amPeriod.FromDate;
                DateTime todate = amPeriod.ToDate;
                int j = 0;

                // arrid holds the same ids as strIds, in selection order. j is both the next free
                // slot in arrid and the selected-row count used for the empty-selection check.
                long[] arrid = new long[intCount];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // IM_Id must parse as a long. A null or non-numeric value throws, the
                            // exception lands in the catch block and no report is shown.
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + Id.ToString() + ",";
                            arrid[j] = Id;
                            j++;
                        }
                    }
                }
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma. For example, ids 12, 15 and 40 build "12,15,40," and
                // leave "12,15,40". Because j > 0 here, at least one id and comma are always
                // present.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise, and
                // PymtDaysFlag follows chkWithPymtDays the same way. The initial values are
                // overwritten on both branches.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                string PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    PymtDaysFlag = "Y";
                }
                else
                {
                    PymtDaysFlag = "N";
                }
                ABM_6.Reports.Master.rptViewer f = new Reports.Master.rptViewer();
                f.ReportName = "rptInvoiceDetailsList.rpt";
                // The header takes the form "From :  <from>   To :  <to>", with each date in the
                // current culture's short date format.
                string Head = "From :  " + fromdt.ToShortDateString() + "   To :  " + todate.ToShortDateString();
                f.ReportPath = Program.oGlobal.RptPath;
                // The parameter names must match the report's fields. OrderBy is fixed to "D"
                // here, whereas Print_GSTSummary reads it from cmbOrderBy.
                List<AmisysItem> values = new List<AmisysItem>();
                values.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                values.Add(new AmisysItem("strIds1", 0, strIds, 0));
                values.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                values.Add(new AmisysItem("OrderBy", 0, "D", 0));
                values.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                values.Add(new AmisysItem("Header", 0, Head, 0));
                f.ParameterList = values;
                // Email takes precedence when both chkEmail and chkWhatsapp are ticked. Either
                // delivery path calls Load_Function with the recipient held in the form's MailId
                // or WhatsAppNo instead of showing the viewer.
                if (chkEmail.Checked == true)
                {
                    f.blnmail = true;
                    f.ToEmail = MailId;
                    f.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string filename = "";
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "Save PDF Files";
                    // If the save dialog is cancelled, nothing is exported or sent.
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // ".pdf" is appended unless the chosen name already ends with it.
                        filename = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                    }
                    else
                        return;
                    // The export path, delivery flag and number are set on the viewer before
                    // Load_Function runs.
                    f.FileName = filename;
                    f.blnwhatapp = true;
                    f.ToNumber = WhatsAppNo;
                    f.Load_Function();
                }
                else
                {
                    // With neither delivery box ticked, the viewer opens as a non-modal preview.
                    f.Show();
                }

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Shows one of the sales GST or TCS summary reports chosen by cmbPrintList, for the
        /// ticked, visible invoices. It makes no "reference" check, takes the sort order from
        /// cmbOrderBy and adds the period as separate FromDate and ToDate parameters. It also adds
        /// a SubHeader taken from cmbRegisterd, and then delivers the report by email, WhatsApp
        /// export or preview.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                int intCount = dataGridView1.Rows.Count - 1;
                

                DateTime fromdt = amPeriod.FromDate;
                DateTime todate = amPeriod.ToDate;
                int j = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Only visible ticked rows contribute ids, so rows hidden by the
                            // search text are left out even if they were ticked earlier.
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + Id.ToString() + ",";
                            j++;
                        }
                    }
                }
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                

                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                string strorderby = "D";
                // Only the exact text "Date" gives "D"; any other text, including an empty combo,
                // gives "N".
                if (cmbOrderBy.Text == "Date")
                {
                    strorderby = "D";
                }
                else
                {
                    strorderby = "N";
                }

                ABM_6.Reports.Master.rptViewer f = new Reports.Master.rptViewer();
                // The combo text must match one of these seven strings exactly. For any other
                // text, no branch sets ReportName before the parameters are added.
                if (cmbPrintList.Text == "GST Summary")
                {
                    f.ReportName = "rptSalesGSTSummary.rpt"; //gstsales
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    f.ReportName = "rptSalesTCSSummary.rpt"; //gstsales
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    f.ReportName = "rptSalesGSTSummaryDetails.rpt"; //gstsales
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    f.ReportName = "rptSalesGSTSummaryHSNDetails.rpt"; //gstsales
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    f.ReportName = "rptSalesGSTSummary_Cust.rpt"; //gstsales
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    f.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt"; //gstsales
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    f.ReportName = "rptSalesGSTSummary1.rpt"; //gstsales
                }
                // Besides the combined header, the two dates are also sent on their own in the
                // same short date format.
                string Head = "From :  " + fromdt.ToShortDateString() + "   To :  " + todate.ToShortDateString();
                f.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> values = new List<AmisysItem>();
                values.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                values.Add(new AmisysItem("strIds1", 0, strIds, 0));
                values.Add(new AmisysItem("OrderBy", 0, strorderby, 0));
                values.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                values.Add(new AmisysItem("Header", 0, Head, 0));
                values.Add(new AmisysItem("FromDate", 0, fromdt.ToShortDateString(), 0));
                values.Add(new AmisysItem("ToDate", 0, todate.ToShortDateString(), 0));
                // When cmbRegisterd shows "--ALL--", SubHeader is passed as an empty string, so
                // the parameter is always supplied. Any other choice is printed as it appears in
                // the combo.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    values.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    values.Add(new AmisysItem("SubHeader", 0, "", 0));
                }
                f.ParameterList = values;
                if (chkEmail.Checked == true)
                {
                    f.blnmail = true;
                    f.ToEmail = MailId;
                    f.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string filename = "";
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "Save PDF Files";
                    // A file path is needed before WhatsApp delivery. Cancelling returns before
                    // Load_Function, which also skips the reset below, so the rows stay ticked.
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        filename = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                    }
                    else
                        return;
                    f.FileName = filename;
                    f.blnwhatapp = true;
                    f.ToNumber = WhatsAppNo;
                    f.Load_Function();
                }
                else
                {
                    f.Show();
                }

                // Clears the ticks after delivery by writing 0 to every row's column-0 cell.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        #region TextBoxMethods

        //************ Text boxes methods start 
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // Leaving an empty search box puts the placeholder text back. It then rebinds the
                // grid to a fresh DataView over the full dt table and calls
                // Set_Color_CalculateTotal on the rebound grid.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Writing the placeholder in txtSerch_Leave raises this event as well, and this
            // comparison stops that text from being used as a filter. Any other text goes to
            // AmiGridView.Serch_New, which receives the grid, the box and dt by reference.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        //************ Text boxes methods End
        #endregion

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currCell = dataGridView1.CurrentCell;
                int introwcount = dataGridView1.Rows.Count;
                int intcolindex = currCell.ColumnIndex;
                int introwindex = currCell.RowIndex;
                // Only column 0 becomes editable, and never on the last row. For example, with
                // five rows, entering column 0 on row 3 unlocks the grid, while entering row 4 or
                // any other column makes the whole grid read-only. ReadOnly is a grid-wide
                // setting, so it is set again on every cell entry.
                if ((intcolindex == 0) && (introwindex != (introwcount - 1)))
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
                // The grid reloads only while FilterFlag holds "T"; any other value leaves the
                // list unchanged.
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
        
        /// <summary>
        /// Stages AgentWiseOutstanding.rpt for the ticked, visible invoices and shows it through
        /// rptViewerCustomer with the machine id. A row whose column-1 cell has a LightYellow back
        /// colour is treated as a reference row. When chkShowreference is ticked, those rows go to
        /// Insert_DataFromReference_In_RptInvoice first. All other ticked rows then go to
        /// Insert_AgentOutsatnding_In_RptInvoiceNew with an empty second argument.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strIds = "";
                int j = 0;

                int intCount = dataGridView1.Rows.Count;
                //Clear old Data
                int intSaveFlag1 = 0; ;
                // The delete with argument 0 runs before either insert and before any selection
                // check.
                int intQueryResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strIds = "";
                // Reference rows are staged only when chkShowreference is ticked. Otherwise they
                // are left out entirely, because the second pass skips LightYellow rows.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < intCount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long Id = 0;

                            // The colours are compared through ToString, so only a cell style
                            // explicitly set to Color.LightYellow matches. A style with no back
                            // colour set reports Color.Empty and counts as an ordinary row.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + Id.ToString() + ",";
                                    j++;
                                }
                            }
                        }
                    }
                    if (j > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        intQueryResult = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else if (intSaveFlag1 <= 0)
                    {
                        strIds = "";
                    }
                }

                // j is not reset here, so it counts ticked rows from both passes. A selection of
                // reference rows only therefore passes the check below with strIds empty, skips
                // the second insert and still shows the report.
                strIds = "";
                for (int i = 0; i < intCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + Id.ToString() + ",";
                                j++;
                            }
                        }
                    }
                }
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    // Runs only when at least one ordinary row was collected, after the trailing
                    // comma has been removed.
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds, "");
                }
                else
                {
                    strIds = "";
                }



                ABM_6.Reports.Master.rptViewerCustomer f = new Reports.Master.rptViewerCustomer();
                f.ReportName = "AgentWiseOutstanding.rpt";
                f.ReportPath = Program.oGlobal.RptPath;
                f.ParameterFieldCount = 3;
                // rptViewerCustomer takes positional items rather than named parameters, and item
                // 0 carries the machine id. The ticks are not cleared on this path.
                f.item[0] = Program.oGlobal.MacId.ToString();
                f.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Parameter-based agent due list. It gathers only ticked, visible rows that are not
        /// LightYellow, joins their IM_Id values and shows rptAgentWiseDueList.rpt with
        /// HeaderVisible and strIds1. It makes no staging calls, and reference rows are never
        /// included, whatever chkShowreference says.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int intCount = dataGridView1.Rows.Count - 1;
                

                DateTime fromdt = amPeriod.FromDate;
                DateTime todate = amPeriod.ToDate;
                int j = 0;

                long[] arrid = new long[intCount];

                String strIds = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                arrid[j] = Id;
                                strIds = strIds + Id.ToString() + ",";
                                j++;
                            }
                        }
                    }
                }
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }
                // No length check is needed before trimming, because j > 0 guarantees at least one
                // id followed by a comma.
                strIds = strIds.Substring(0, strIds.Length - 1);

                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                ABM_6.Reports.Master.rptViewer f = new Reports.Master.rptViewer();
                f.ReportName = "rptAgentWiseDueList.rpt";
                string Head = "From :  " + fromdt.ToShortDateString() + "   To :  " + todate.ToShortDateString();
                f.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> values = new List<AmisysItem>();
                values.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                values.Add(new AmisysItem("strIds1", 0, strIds, 0));
                // Only two parameters reach this report: the address flag and the id list.
                f.ParameterList = values;
                f.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Stages and shows an agent summary for the ticked rows, choosing between two layouts from
        /// cmbPrintList. Both grid loops stop before the last row. When reference rows are shown,
        /// they are staged first. For "Agent Summary", a ticked reference row whose column 5 reads
        /// "reference" aborts with a warning before any insert.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string listype = cmbPrintList.Text.ToString();
                string strIds = "";
                int j = 0;

                int intCount = dataGridView1.Rows.Count;
                //Clear old Data
                int intSaveFlag1 = 0; ;
                // The delete runs before the validation inside the reference loop, so it has
                // already been called if that check aborts.
                int intQueryResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strIds = "";
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < (dataGridView1.Rows.Count - 1); i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long Id = 0;

                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {

                                if (dataGridView1.Rows[i].Visible)
                                {
                                    // This is an exact match on the combo text. Other list types
                                    // stage reference rows without looking at column 5.
                                    if ((listype == "Agent Summary"))
                                    {
                                        if (dataGridView1[5, i].Value != null)
                                        {
                                            if (dataGridView1[5, i].Value.ToString() == "reference")
                                            {
                                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                return;
                                            }
                                        }

                                    }
                                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + Id.ToString() + ",";
                                    j++;
                                }
                            }
                        }
                    }
                    if (j > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        intQueryResult = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else if (intSaveFlag1 <= 0)
                    {
                        strIds = "";
                    }
                }

                strIds = "";
                // As in Print_AgentWiseOutstanding, j keeps its count from the reference pass, so
                // a reference-only selection reaches the report with no second insert.
                for (int i = 0; i < (dataGridView1.Rows.Count - 1); i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + Id.ToString() + ",";
                                j++;
                            }
                        }
                    }
                }
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    // "AgentWise CustList" passes "C" to the insert, and every other list type
                    // passes an empty string. The report name below is chosen by the same text
                    // test, so "C" always pairs with AgentCustSummary.rpt.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "");
                    }
                }
                else
                {
                    strIds = "";
                }



                // The staged rows are read by the report through the machine id placed in item 0,
                // as in the outstanding report.
                ABM_6.Reports.Master.rptViewerCustomer f = new Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    f.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    f.ReportName = "AgentSummary.rpt";
                }
                f.ReportPath = Program.oGlobal.RptPath;
                f.ParameterFieldCount = 3;
                f.item[0] = Program.oGlobal.MacId.ToString();
                f.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Parameter-based agent summaries. The "reference" check applies only when reference rows
        /// are shown and the list type text is exactly "Agent Summary".
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string listype = cmbPrintList.Text.ToString();
                int intCount = dataGridView1.Rows.Count - 1;
                
                
                // This check does not test the back colour, so any ticked, visible row with
                // "reference" in column 5 blocks the print, as long as the list type is "Agent
                // Summary".
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < intCount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {

                            if (dataGridView1.Rows[i].Visible)
                            {
                                if ((listype == "Agent Summary"))
                                {
                                    if (dataGridView1[5, i].Value != null)
                                    {
                                        if (dataGridView1[5, i].Value.ToString() == "reference")
                                        {
                                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }

                DateTime fromdt = amPeriod.FromDate;
                DateTime todate = amPeriod.ToDate;
                int j = 0;

                // arrid has one slot fewer than the grid has rows, and it is filled in step with
                // strIds as ids are found.
                long[] arrid = new long[intCount];

                String strIds = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;

                        // Reference rows are excluded from the id list here even when they are
                        // shown and pass the check above.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                arrid[j] = Id;
                                strIds = strIds + Id.ToString() + ",";
                                j++;
                            }
                        }
                    }
                }
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                ABM_6.Reports.Master.rptViewer f = new Reports.Master.rptViewer();
                // The report is chosen by testing for "Agent Summary" rather than "AgentWise
                // CustList". "Agent Summary" opens AgentSummary1.rpt, and every other list type
                // opens AgentCustSummary1.rpt.
                if (listype == "Agent Summary")
                {
                    f.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    f.ReportName = "AgentCustSummary1.rpt";
                }
                string Head = "From :  " + fromdt.ToShortDateString() + "   To :  " + todate.ToShortDateString();
                f.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> values = new List<AmisysItem>();
                values.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                values.Add(new AmisysItem("strIds1", 0, strIds, 0));
                f.ParameterList = values;
                f.Show();

                // Clears the ticks only after the viewer has been shown; an early return above
                // leaves them set.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The state of the checkbox is not read here. Any change sets the period control
                // to "MONTHWISE" with the all-months entry and then refills the grid from that
                // period.
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Toggling reference rows always reloads the grid, so row colours and ticks come
                // from the fresh fill.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction as a modal dialog, centred on this form, for the double-clicked
        /// invoice. The grid's last row is ignored by comparing its index with the row count minus
        /// one.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {

                ABM_6.Forms.Invoice.frmTranaction f = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow dgrow = new DataGridViewRow();
                dgrow = dataGridView1.CurrentRow;
                int intRow = dgrow.Index;
                int intCount = dataGridView1.Rows.Count - 1;
                if (intCount == intRow)
                {
                    return;
                }
                // These cells are read by column name from the current row. A null cell throws,
                // and the exception is reported through the catch block.
                long Id = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                f.Id = Id;
                f.InvoiceNum = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // The date cell goes through its string form into Convert.ToDateTime, so it must
                // parse in the current culture.
                f.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                f.AccName = dataGridView1["CustName", intRow].Value.ToString();
                f.Amt = dataGridView1["IM_BillAmt", intRow].Value.ToString();
                f.TableName = "invoice_transaction";

                f.StartPosition = FormStartPosition.CenterParent;
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        #region ComboBoxMethods

        // Comboboxes methods start 
        #region ListSelection 
        private void alstagent_SelIndexChanged()
        {
            try
            {
                // A new agent selection always reloads the grid, unlike the user combo, which
                // checks FilterFlag first.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region ListShow 
        private void alstagent_ShowList()
        {
            try
            {
                // Places the agent list at fixed offsets from gbWork's current location, so it
                // moves with that group box.
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                // The list's source is set from Program.MyCmp2, the section name
                // "UserAccountList12" and the agent group number from Program.oGlobal.GrpAgent,
                // converted to a string.
                alstagent.objCmp = Program.MyCmp2;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #endregion
    }
}
