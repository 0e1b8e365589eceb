/*
 * Builds and launches invoice, GST and agent reports from the rows ticked in the invoice grid, and
 * handles the grid, search box and filter events that refill or open that grid. Every print
 * routine follows the same path: read the tick box in column 0 of each visible row, collect the
 * IM_Id values into a comma-separated list, then build a parameter list and hand it to a report
 * viewer. The agent outstanding and summary routines instead call data-layer methods that delete
 * and insert report data, and pass only MacId to the viewer. Most routines untick every row once
 * the report is shown. Each method catches its own exceptions, shows the message and writes it to
 * the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Reports.Master;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceList : Form
    {
        /// <summary>
        /// Prints the invoice detail list for the ticked, visible rows. If any such row has the
        /// text "reference" in column 5, the whole print is refused before any id is collected.
        /// Depending on the e-mail and WhatsApp boxes, the report is mailed, saved as a PDF and
        /// sent, or shown on screen. A selection of rows 12 and 15 gives the id list "12,15".
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strId = "";
                // TotalRow leaves out the last grid row. That row is also the one the cell-enter
                // handler keeps read-only and the double-click handler ignores.
                int TotalRow = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < TotalRow; i++)
                {
                    // Convert.ToBoolean turns an empty (null) cell into false, and the reset loop
                    // at the end stores 0, which also reads as false. So only rows the user has
                    // ticked pass this test.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                // A single reference row is enough to block the print. The warning
                                // appears before the report is built, so nothing is sent or shown.
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }

                DateTime dtfromdate = amPeriod.FromDate;
                DateTime dttodate = amPeriod.ToDate;

                int Totalselect = 0;
                // PrimaryArray is filled in step with Totalselect. The report itself receives only
                // the string list built alongside it.
                long[] PrimaryArray = new long[TotalRow];
                // This pass runs to Rows.Count, not TotalRow, so it also reads the last row's tick
                // box. Rows hidden by the search filter are skipped even when ticked.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long iID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // long.Parse throws if IM_Id is empty or not numeric. The catch block
                            // then reports and logs the error, and no report is produced.
                            iID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strId = strId + iID.ToString() + ",";
                            PrimaryArray[Totalselect] = iID;
                            Totalselect++;
                        }
                    }
                }

                // Returning here leaves every tick box as it was, so the user can correct the
                // selection and print again.
                if (Totalselect <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Each id is written with a trailing comma, so the last character is dropped. For
                // example "12,15," becomes "12,15".
                if (strId.Length > 0)
                {
                    strId = strId.Substring(0, strId.Length - 1);
                }

                // The report takes its flags as "Y"/"N" strings rather than booleans.
                // HeaderVisible follows the with-address box.
                string blnHeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    blnHeaderVisible = "Y";
                }
                else
                {
                    blnHeaderVisible = "N";
                }

                string blnPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    blnPymtDaysFlag = "Y";
                }
                else
                {
                    blnPymtDaysFlag = "N";
                }

                ABM_6.Reports.Master.rptViewer objReport = new Reports.Master.rptViewer();
                objReport.ReportName = "rptInvoiceDetailsList.rpt";

                // The sub-header uses the current culture's short date format for both ends of the
                // period selected in amPeriod.
                string strSubHeader = "From :  " + dtfromdate.ToShortDateString() + "   To :  " + dttodate.ToShortDateString();

                objReport.ReportPath = Program.oGlobal.RptPath;

                // Each AmisysItem pairs a report parameter name with its value. The same names are
                // used by the other viewer-based print routines here.
                List<Weldano.AmisysItem> objlist = new List<Weldano.AmisysItem>();
                objlist.Add(new Weldano.AmisysItem("HeaderVisible", 0, blnHeaderVisible, 0));
                objlist.Add(new Weldano.AmisysItem("strIds1", 0, strId, 0));
                objlist.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, blnPymtDaysFlag, 0));
                // This report is always ordered with "D"; no control on the form changes it.
                objlist.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                objlist.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                objlist.Add(new Weldano.AmisysItem("Header", 0, strSubHeader, 0));
                objReport.ParameterList = objlist;

                // E-mail takes priority over WhatsApp when both boxes are ticked. The e-mail and
                // WhatsApp branches call Load_Function instead of showing the viewer.
                if (chkEmail.Checked == true)
                {
                    objReport.blnmail = true;
                  
                    objReport.ToEmail = MailId;
                    objReport.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    // If the save dialog is cancelled, the print is abandoned.
                    string path = "";
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Title = "Save PDF Files";
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    else
                    {
                        
                            // ".pdf" is appended only when the chosen name does not already end
                            // in it.
                            path = dialog.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? dialog.FileName : dialog.FileName + ".pdf";
                        
                    }
                    // The file name chosen in the dialog becomes the viewer's output file before
                    // Load_Function runs. The WhatsApp number comes from WhatsappNo.
                    objReport.FileName = path;
                    objReport.blnwhatapp = true;
                    objReport.ToNumber = WhatsappNo;
                    objReport.Load_Function();
                }
                else
                {
                    objReport.Show();
                }

                // The reset runs only after the report has been mailed, sent or shown. An early
                // return, such as a cancelled save dialog, leaves the selection in place.
                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Writing 0 into the tick column unticks every row, including hidden ones and
                    // the last row.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". The same text is shown to the user and then written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints one of the GST or TCS summary reports for the ticked, visible rows. Unlike the
        /// detail list, it does not refuse rows marked "reference". Which report is used depends
        /// only on the text of cmbPrintList.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strId = "";
                int TotalRow = dataGridView1.Rows.Count - 1;
                DateTime dtfromdate = amPeriod.FromDate;
                DateTime dttodate = amPeriod.ToDate;
                int tselect = 0;
                // Collection runs over every row, the last one included, and counts only visible,
                // ticked rows.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long iID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            iID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strId = strId + iID.ToString() + ",";
                            tselect++;
                        }
                    }
                }
                // An empty selection stops the print before any report is built.
                if (tselect <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strId.Length > 0)
                {
                    strId = strId.Substring(0, strId.Length - 1);
                }
                string blnHeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    blnHeaderVisible = "Y";
                }
                else
                {
                    blnHeaderVisible = "N";
                }

                string blnOrderBy = "D";

                ABM_6.Reports.Master.rptViewer objReport = new Reports.Master.rptViewer();
                // The combo text must match one of these seven captions exactly. For any other
                // text, no ReportName is assigned before the viewer is shown.
                if (cmbPrintList.Text == "GST Summary")
                {
                    objReport.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    objReport.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    objReport.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    objReport.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    objReport.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    objReport.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    objReport.ReportName = "rptSalesGSTSummary1.rpt";
                }
               

                string strSubHeader = "From :  " + dtfromdate.ToShortDateString() + "   To :  " + dttodate.ToShortDateString();

                objReport.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> objlist = new List<Weldano.AmisysItem>();
                objlist.Add(new Weldano.AmisysItem("HeaderVisible", 0, blnHeaderVisible, 0));
                objlist.Add(new Weldano.AmisysItem("strIds1", 0, strId, 0));
                // OrderBy is fixed at "D", the same value the detail list passes.
                objlist.Add(new Weldano.AmisysItem("OrderBy", 0, blnOrderBy, 0));
                objlist.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                objlist.Add(new Weldano.AmisysItem("Header", 0, strSubHeader, 0));
                // The dates are sent twice: inside the Header text and as separate FromDate and
                // ToDate parameters, both in short-date form.
                objlist.Add(new Weldano.AmisysItem("FromDate", 0, dtfromdate.ToShortDateString(), 0));
                objlist.Add(new Weldano.AmisysItem("ToDate", 0, dttodate.ToShortDateString(), 0));
                // When the registration filter is "--ALL--", SubHeader is sent as an empty string,
                // so no registration type is printed. Any other choice is passed through as its
                // text.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    objlist.Add(new Weldano.AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    objlist.Add(new Weldano.AmisysItem("SubHeader", 0, "", 0));
                }
                objReport.ParameterList = objlist;

                // Delivery uses the same three-way choice as the detail list: e-mail first, then
                // WhatsApp as a PDF, otherwise the on-screen viewer.
                if (chkEmail.Checked == true)
                {
                    objReport.blnmail = true;
                    
                    objReport.ToEmail = MailId;
                    objReport.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string path = "";
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Title = "Save PDF Files";
                
                    // Cancelling the save dialog abandons the print and keeps the current ticks.
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    else
                    {

                        // ".pdf" is added only when the chosen name lacks it, compared without
                        // regard to case.
                        path = dialog.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? dialog.FileName : dialog.FileName + ".pdf";

                    }
                    objReport.FileName = path;
                    objReport.blnwhatapp = true;
                    objReport.ToNumber = WhatsappNo;
                    objReport.Load_Function();
                }
                else
                {
                    objReport.Show();
                }

                // After output, the grid is unticked the same way as after the detail list.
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

        /// <summary>
        /// When the search box is left empty, the placeholder text is put back and the grid is
        /// rebound to an unfiltered view of dt. Set_Color_CalculateTotal then runs against the
        /// rebound rows.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Assigning the placeholder raises TextChanged. That handler ignores the
                    // placeholder text, so no search runs on it.
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    // A new DataView over dt drops any filter the search applied, so every row is
                    // visible again.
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

        /// <summary>
        /// Runs the grid search on every keystroke, except when the box holds the placeholder text.
        /// The grid, box and table are passed by reference to Serch_New.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Only the tick column (column 0) is editable, and only on rows other than the last.
        /// Entering any other cell makes the whole grid read-only. In a 10-row grid, entering
        /// column 0 of row 9 (the last) therefore leaves it read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell objCurrCell = this.dataGridView1.CurrentCell;
                int Totalrow = this.dataGridView1.Rows.Count;
                int CurCol = objCurrCell.ColumnIndex;
                int CurRow = objCurrCell.RowIndex;

                if ((CurCol == 0) && (CurRow != Totalrow - 1))
                {
                    this.dataGridView1.ReadOnly = false;
                }
                else
                    this.dataGridView1.ReadOnly = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
       

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
         
        }

        

        /// <summary>
        /// Refills the invoice grid when the user selection changes, but only while FilterFlag is
        /// "T".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the agent-wise outstanding report by filling report data through the invoice data
        /// layer, not by passing ids to the viewer. Delete_rpt_invoice(0) runs first. If reference
        /// rows are shown, ticked reference rows are then inserted with
        /// Insert_DataFromReference_In_RptInvoice, and ticked ordinary rows with
        /// Insert_AgentOutsatnding_In_RptInvoiceNew.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strId = "";
                int TotalSelect = 0;
                // Here TotalRow is the full row count, so both passes include the last grid row.
                int TotalRow = dataGridView1.Rows.Count;

                // The delete runs before the selection is checked. It has already happened even
                // when the method later returns with "Please Select Any Record."
                int iRtn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strId = "";
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < TotalRow; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long iID = 0;
                            // Reference rows are recognised by the LightYellow back colour of
                            // column 1, compared through the colours' text form. Only rows
                            // carrying that named colour count as reference rows.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    iID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strId = strId + iID.ToString() + ",";
                                    TotalSelect++;
                                }
                            }
                        }
                    }
                    if (TotalSelect > 0)
                    {
                        strId = strId.Substring(0, strId.Length - 1);
                        // The reference ids go to the data layer in the same comma-separated form,
                        // for example "12,15".
                        iRtn = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strId);
                    }
                    else
                    {
                        strId = "";
                    }
                }


                

                // The list is reset before the ordinary-row pass so reference ids are not sent
                // twice. TotalSelect is not reset, so it counts both passes.
                strId = "";

                for (int i = 0; i < TotalRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long iID = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                iID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strId = strId + iID.ToString() + ",";
                                TotalSelect++;
                            }
                        }
                    }
                }

                // Because TotalSelect includes the reference pass, ticking only reference rows
                // gets past this check. In that case no ordinary-row insert is made.
                if (TotalSelect <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                
                if (strId.Length > 0)
                {
                    strId = strId.Substring(0, strId.Length - 1);
                    // The second argument is an empty string on this path.
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strId,"");
                }
                else
                {
                    strId = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer objReport = new Reports.Master.rptViewerCustomer();
                objReport.ReportName = "AgentWiseOutstanding.rpt";

                objReport.ReportPath = Program.oGlobal.RptPath;
                // Only item[0] is assigned, with this machine's MacId. The viewer receives no id
                // list, so the report depends on the data inserted above. This routine does not
                // untick the grid afterwards.
                objReport.ParameterFieldCount = 3;
                objReport.item[0] = Program.oGlobal.MacId.ToString();
                objReport.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the agent-wise due list through the parameter-based viewer, using only ticked,
        /// visible rows that are not reference-coloured. It needs no data-layer inserts: the ids
        /// and the header flag are passed as report parameters.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int TotalRow = dataGridView1.Rows.Count - 1;
                DateTime fdate = amPeriod.FromDate;
                DateTime tdate = amPeriod.ToDate;
                int tselect = 0;
                long[] PrimaryArray = new long[TotalRow];
                string strIdn = "";
                // The loop covers every row up to Rows.Count. PrimaryArray has Rows.Count - 1
                // slots, so it is indexed only as far as tselect counts.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long iID = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                iID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                PrimaryArray[tselect] = iID;
                                strIdn = strIdn + iID.ToString() + ",";
                                tselect++;
                            }
                        }
                    }
                }
                if (tselect <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The trim runs without a length check. It is reached only after tselect is above
                // zero, so at least one "id," is present.
                strIdn = strIdn.Substring(0, strIdn.Length - 1);

                string blnHeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    blnHeaderVisible = "Y";
                }
                else
                {
                    blnHeaderVisible = "N";
                }

                ABM_6.Reports.Master.rptViewer objReport = new Reports.Master.rptViewer();
                objReport.ReportName = "rptAgentWiseDueList.rpt";

                // strSubHeader is built here, but only HeaderVisible and strIds1 are added to this
                // report's parameters.
                string strSubHeader = "From :  " + fdate.ToShortDateString() + "   To :  " + tdate.ToShortDateString();
                objReport.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> objlist = new List<Weldano.AmisysItem>();
                objlist.Add(new Weldano.AmisysItem("HeaderVisible", 0, blnHeaderVisible, 0));
                objlist.Add(new Weldano.AmisysItem("strIds1", 0, strIdn, 0));
                objReport.ParameterList = objlist;

                objReport.Show();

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

        #region "--CustomerWise-Detail-Summart--"

        /// <summary>
        /// Prints either the agent-wise customer list or the agent summary through the data layer,
        /// following the same delete-then-insert path as the outstanding report. The combo text
        /// decides both the insert flag ("C" or empty) and the report file. When the list type is
        /// "Agent Summary", a ticked reference row whose column 5 reads "reference" stops the
        /// print.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string PrintListType = cmbPrintList.Text.ToString();

                string strId = "";
                int TotalSelect = 0;
                // Unlike the outstanding report, both passes here stop before the last grid row.
                int TotalRow = dataGridView1.Rows.Count - 1;

                int iRtn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strId = "";
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < TotalRow; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long iID = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // This check sits inside the reference-colour branch, so it
                                    // applies only to ticked, visible LightYellow rows while
                                    // reference rows are being shown.
                                    if (PrintListType == "Agent Summary")
                                    {
                                        if (dataGridView1[5, i].Value != null)
                                        {
                                            if (dataGridView1[5, i].Value.ToString() == "reference")
                                            {
                                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                // By this point Delete_rpt_invoice(0) has already
                                                // run, and nothing has been inserted yet.
                                                return;
                                            }
                                        }
                                    }

                                    iID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strId = strId + iID.ToString() + ",";
                                    TotalSelect++;
                                }
                            }
                        }
                    }
                    if (TotalSelect > 0)
                    {
                        strId = strId.Substring(0, strId.Length - 1);
                        iRtn = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strId);
                    }
                    else
                    {
                        strId = "";
                    }
                }

               

                // TotalSelect is kept from the reference pass, as in the outstanding report.
                // Ticked reference rows alone are therefore enough to pass the selection check
                // below.
                strId = "";
                for (int i = 0; i < TotalRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long iID = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                iID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strId = strId + iID.ToString() + ",";
                                TotalSelect++;
                            }
                        }
                    }
                }

                if (TotalSelect <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strId.Length > 0)
                {
                    strId = strId.Substring(0, strId.Length - 1);
                    // "AgentWise CustList" sends "C" to the insert and later picks
                    // AgentCustSummary.rpt. Every other combo text sends an empty flag and uses
                    // AgentSummary.rpt.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strId, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strId, "");
                    }
                }
                else
                {
                    strId = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer objReport = new Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    objReport.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    objReport.ReportName = "AgentSummary.rpt";
                }
                objReport.ReportPath = Program.oGlobal.RptPath;
                objReport.ParameterFieldCount = 3;
                // As in the outstanding report, the viewer receives only MacId in item[0]. The
                // rows come from the data inserted above.
                objReport.item[0] = Program.oGlobal.MacId.ToString();
                objReport.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Parameter-based version of the agent summary. When reference rows are shown and the list
        /// type is "Agent summaryNew", a ticked, visible row reading "reference" in column 5 blocks
        /// the print. It then passes the ids of ticked, visible, non-reference-coloured rows
        /// straight to the report. The report file is AgentSummary1.rpt only for the exact text
        /// "Agent Summary"; any other text selects AgentCustSummary1.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string PrintListType = cmbPrintList.Text.ToString();

                int TotalRow = dataGridView1.Rows.Count - 1;

                // The reference check is skipped entirely when reference rows are not shown,
                // because the check box gates it.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < TotalRow; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                if (PrintListType == "Agent summaryNew")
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
                DateTime fdate = amPeriod.FromDate;
                DateTime tdate = amPeriod.ToDate;

                int tselect = 0;
                long[] PrimaryArray = new long[TotalRow];
                string strIdn = "";
                // Collection excludes LightYellow reference rows whatever the reference check box
                // says.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long iID = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                iID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                PrimaryArray[tselect] = iID;
                                strIdn = strIdn + iID.ToString() + ",";
                                tselect++;
                            }
                        }
                    }
                }
                if (tselect <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIdn = strIdn.Substring(0, strIdn.Length - 1);

                string blnHeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    blnHeaderVisible = "Y";
                }
                else
                {
                    blnHeaderVisible = "N";
                }

                ABM_6.Reports.Master.rptViewer objReport = new Reports.Master.rptViewer();
                if (PrintListType == "Agent Summary")
                {
                    objReport.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    objReport.ReportName = "AgentCustSummary1.rpt";
                }


                string strSubHeader = "From :  " + fdate.ToShortDateString() + "   To :  " + tdate.ToShortDateString();
                objReport.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> objlist = new List<Weldano.AmisysItem>();
                objlist.Add(new Weldano.AmisysItem("HeaderVisible", 0, blnHeaderVisible, 0));
                objlist.Add(new Weldano.AmisysItem("strIds1", 0, strIdn, 0));
                objReport.ParameterList = objlist;

                // Only the on-screen viewer is used here; this report has no e-mail or WhatsApp
                // path.
                objReport.Show();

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

        #endregion "--CustomerWise-Detail-Summart--"

        /// <summary>
        /// Whenever the last-year box changes, the period is reset to month-wise with all months
        /// before the grid is refilled. Any date range chosen earlier is replaced.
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

        /// <summary>
        /// Toggling reference display refills the grid. The print routines then find reference rows
        /// by their LightYellow colour.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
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
        /// Opens the transaction form as a modal dialog for the double-clicked invoice, filled from
        /// the current row's IM_Id, invoice number, date, customer name and bill amount. The last
        /// grid row is ignored, matching the rule that keeps it read-only.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction objinvrtrans = new Invoice.frmTranaction();
                DataGridViewRow Drow = new DataGridViewRow();
                Drow = dataGridView1.CurrentRow;
                int sno = Drow.Index;
                if (dataGridView1.Rows.Count - 1 == sno)
                {
                    return;
                }

                long Id = Convert.ToInt64(dataGridView1["IM_Id", sno].Value.ToString());
                objinvrtrans.Id = Id;
                objinvrtrans.InvoiceNum = dataGridView1["IM_StrInvNo", sno].Value.ToString();
                // The date goes through its text form, so it is parsed with the current culture.
                objinvrtrans.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", sno].Value.ToString());
                objinvrtrans.AccName = dataGridView1["CustName", sno].Value.ToString();
                objinvrtrans.Amt = dataGridView1["IM_BillAmt", sno].Value.ToString();
                
                // The transaction form is pointed at "invoice_transaction" for this list.
                objinvrtrans.TableName = "invoice_transaction";
  
                objinvrtrans.StartPosition = FormStartPosition.CenterParent;
                objinvrtrans.ShowDialog();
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

        /// <summary>
        /// Refills the invoice grid whenever the agent list selection changes. Errors are shown and
        /// logged like the other handlers.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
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
        /// Sets the agent list's screen position as an offset from the gbWork group box. It also
        /// sets the company object, the section name and the agent group number the list works
        /// with.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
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
    }
}
