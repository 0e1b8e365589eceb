/*
 * Prints invoice-list reports from the rows ticked in dataGridView1 and handles the grid, search
 * box and filter events of the same form. Each print method first scans the grid, counting a row
 * only when its column 0 check box is true and the row is visible, and joins the IM_Id values of
 * those rows into a comma-separated string. The older methods clear a report table through
 * Program.ObjInvoiceDL, insert the selected ids and then open rptViewerCustomer with the MacId
 * value as its first item. The newer methods instead pass the id string and flags as named
 * parameters to rptViewer, which can show, email or send the report over WhatsApp. Rows whose
 * column 5 holds "reference", or whose column 1 back colour is LightYellow, get special treatment,
 * and most print paths end by unticking every row and chkSelectAll.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceList1 : Form
    {
        #region Form - DataEntry Member

        #region General Function

        /// <summary>
        /// Prints InvoiceListDetail.rpt for the ticked rows, either straight to the printer or in a
        /// preview window depending on chkPrintPreview. The report reads rows that this method
        /// first writes into the report table, so the delete and insert calls must run before the
        /// viewer or the direct print.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                #region CODE
                int intRecordCnt = dataGridView1.Rows.Count;
                string CntNm = "";
                List<long> list = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                // Stores the current row's index in the form field intRow; if the grid has no
                // current row, reading Index throws and the catch block reports it.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;


                string strIds = "";
                int intRecCnt = 0;
                // Checks every row before anything is written: one ticked, visible row marked
                // "reference" in column 5 stops the whole print, so no partial report is produced.
                for (int i = 0; i < intRecordCnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() == "reference"))
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                // Get_Selected_Invoices returns the id string and sets intRecCnt through the ref
                // argument; a count of zero falls through to the "Please Select Any Record."
                // warning.
                strIds = Get_Selected_Invoices(ref intRecCnt);
                int delflag;
                if (intRecCnt > 0)
                {
                    // Empties the report table first, so ids left over from an earlier print
                    // cannot appear in this report.
                    delflag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    delflag = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strIds);

                    ABM_6.Reports.Master.rptViewerCustomer objViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                    objViewer.ReportName = "InvoiceListDetail.rpt";
                    CntNm = "InvoiceListDetail.rpt";
                    objViewer.ReportPath = Program.oGlobal.RptPath;

                    // The report expects three parameter fields, but only the first slot of the
                    // ten-slot array is filled, with the MacId value; the remaining slots stay
                    // null.
                    objViewer.ParameterFieldCount = 3;
                      string[] strval = new string[10];
                    strval[0] = Program.oGlobal.MacId.ToString();
                    // Only one branch runs, because the two checks test opposite states of
                    // chkPrintPreview: unchecked prints through the static helper with the same
                    // report name, path, count and values, and checked shows the viewer with
                    // item[0] set to the same MacId.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(CntNm, Program.oGlobal.RptPath, 3, strval);
                    }
                    if (chkPrintPreview.Checked == true)
                    {
                        objViewer.item[0] = Program.oGlobal.MacId.ToString();

                        objViewer.Show();
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int j1;
                int count2 = dataGridView1.Rows.Count;
                // Unticks every row after a print so the next print starts with no selection; the
                // early returns for a "reference" row or an empty selection skip this step and
                // keep the ticks.
                chkSelectAll.Checked = false;
                for (j1 = 0; j1 < count2; j1++)
                {
                    dataGridView1[0, j1].Value = 0;
                }

                #endregion
            }
            catch (Exception ex)
            {
                // The log text has the form "Err ~ <form Name> ~  <method>()  :   <message> Source
                // : <source>"; it is shown in a message box and then written to the exception log,
                // and the method returns without rethrowing.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptInvoiceDetailsList.rpt for the ticked rows, passing the ids and options as
        /// named report parameters instead of filling a report table. The finished report is
        /// emailed, saved as a PDF for WhatsApp, or shown, in that order of precedence.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
               
                #region code


                string strIds = "";



                // intRecordCnt is one less than the row count, so the "reference" check below
                // skips the last grid row, while the id loop further down covers every row.
                int intRecordCnt = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < intRecordCnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() == "reference"))
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                DateTime Fdt = amPeriod.FromDate;
                DateTime Tdt = amPeriod.ToDate;

                int intRecCnt = 0;
                long[] IdArray = new long[intRecordCnt];
                // Builds the id string from ticked, visible rows; for example, ticked rows with
                // IM_Id 12 and 40 give "12,40,", and the trailing comma is cut off below to leave
                // "12,40".
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            Id = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            strIds = strIds + Id.ToString() + ",";
                            IdArray[intRecCnt] = Id;
                            intRecCnt += 1;
                        }
                    }
                }
                if (intRecCnt == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // When this line runs, intRecCnt is above zero, so strIds holds at least one id
                // and its trailing comma.
                if (strIds.Length > 0)
                    strIds = strIds.Substring(0, strIds.Length - 1);
                // ChkWithAddress sets HeaderVisible to "Y" when ticked and "N" otherwise; the
                // initial "Y" is always overwritten.
                string ViewHeader = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    ViewHeader = "Y";
                }
                else
                {
                    ViewHeader = "N";
                }
                // The payment-days check box drives the flag sent to the report as PymtDaysFlag:
                // "Y" when ticked, "N" when not.
                string WithTcs = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    WithTcs = "Y";
                }
                else
                {
                    WithTcs = "N";
                }
                // DateHeader is the period from amPeriod in short-date form, laid out as "From :
                // <from>   To :  <to>" with the spacing kept exactly.
                ABM_6.Reports.Master.rptViewer objViewer = new ABM_6.Reports.Master.rptViewer();
                objViewer.ReportName = "rptInvoiceDetailsList.rpt";
                string DateHeader = "From :  " + Fdt.ToShortDateString() + "   To :  " + Tdt.ToShortDateString();
                objViewer.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> oList = new List<Weldano.AmisysItem>();

                oList.Add(new Weldano.AmisysItem("HeaderVisible", 0, ViewHeader, 0));
                oList.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                oList.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, WithTcs, 0));
                // The sort order for this report is fixed to "D"; unlike the GST summary, no combo
                // box changes it.
                oList.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                oList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                oList.Add(new Weldano.AmisysItem("Header", 0, DateHeader, 0));


                objViewer.ParameterList = oList;
                // Email is checked first, so when both email and WhatsApp are ticked only the
                // email path runs, and Load_Function sends the report instead of showing it.
                if (chkEmail.Checked == true)
                {
                    objViewer.blnmail = true;
                    objViewer.ToEmail = MailId;
                    objViewer.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    // The WhatsApp path needs a file on disk, so the user picks where the PDF is
                    // written before the viewer runs.
                    string path = "";
                    SaveFileDialog sfd1 = new SaveFileDialog();
                    sfd1.Title = "Save PDF Files";
                    // If the save dialog is cancelled, nothing is sent. ".pdf" is added when the
                    // chosen name lacks it, so a name that already ends in .pdf is kept as it is.
                    if (sfd1.ShowDialog() == DialogResult.OK)
                    {
                        path = sfd1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sfd1.FileName : sfd1.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }

                    // FileName, blnwhatapp and ToNumber are set before Load_Function because they
                    // tell the viewer where to write the PDF and where to send it.
                    objViewer.FileName = path;
                    objViewer.blnwhatapp = true;
                    objViewer.ToNumber = WhatsAppNo;
                    objViewer.Load_Function();
                }
                else
                {
                    objViewer.Show();
                }



                // Clears every tick once the report has gone out; cancelling the save dialog
                // returns earlier and leaves the selection in place.
                chkSelectAll.Checked = false;
                int j1;
                for (j1 = 0; j1 < dataGridView1.Rows.Count; j1++)
                {
                    dataGridView1[0, j1].Value = 0;
                }

                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints one of the sales GST or TCS summary reports, chosen by the text of cmbPrintList,
        /// for the ticked, visible rows. This method has no "reference" row check; the parameters,
        /// delivery choice and clearing of ticks follow the same steps as
        /// Print_InvoiceListdetailNew.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {

                #region code


                string strIds = "";



                // intRecordCnt is set here, but the id loop below runs over Rows.Count, so every
                // row, including the last, can contribute an id.
                int intRecordCnt = dataGridView1.Rows.Count - 1;
                DateTime Fdt = amPeriod.FromDate;
                DateTime Tdt = amPeriod.ToDate;
                int intRecCnt = 0;


                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            Id = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            strIds = strIds + Id.ToString() + ",";
                            intRecCnt += 1;
                        }
                    }
                }
                if (intRecCnt == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                    strIds = strIds.Substring(0, strIds.Length - 1);
                string ViewHeader = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    ViewHeader = "Y";
                }
                else
                {
                    ViewHeader = "N";
                }
                // Any order-by text other than exactly "Date" sends "N" to the report.
                string OrderBy = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    OrderBy = "D";
                }
                else
                {
                    OrderBy = "N";
                }
                ABM_6.Reports.Master.rptViewer objViewer = new ABM_6.Reports.Master.rptViewer();
                // Maps each of seven exact list texts to a report file; if the text matches none
                // of them, ReportName is never assigned here and the viewer opens with whatever
                // value it already holds.
                if (cmbPrintList.Text == "GST Summary")
                {
                    objViewer.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    objViewer.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    objViewer.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    objViewer.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    objViewer.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    objViewer.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    objViewer.ReportName = "rptSalesGSTSummary1.rpt";
                }
                // Besides the combined header, the start and end dates go to the report separately
                // as FromDate and ToDate, in the same short-date form.
                string DateHeader = "From :  " + Fdt.ToShortDateString() + "   To :  " + Tdt.ToShortDateString();
                objViewer.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> oList = new List<Weldano.AmisysItem>();
                oList.Add(new Weldano.AmisysItem("HeaderVisible", 0, ViewHeader, 0));
                oList.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                oList.Add(new Weldano.AmisysItem("OrderBy", 0, OrderBy, 0));
                oList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                oList.Add(new Weldano.AmisysItem("Header", 0, DateHeader, 0));
                oList.Add(new Weldano.AmisysItem("FromDate", 0, Fdt.ToShortDateString(), 0));
                oList.Add(new Weldano.AmisysItem("ToDate", 0, Tdt.ToShortDateString(), 0));
                // The "--ALL--" choice gives an empty SubHeader, and any other registration filter
                // text is printed as the sub-header.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    oList.Add(new Weldano.AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    oList.Add(new Weldano.AmisysItem("SubHeader", 0, "", 0));
                }

                objViewer.ParameterList = oList;
                // Email is checked before WhatsApp, as in the invoice detail print, and cancelling
                // the PDF save dialog returns before the ticks are cleared.
                if (chkEmail.Checked == true)
                {
                    objViewer.blnmail = true;
                    objViewer.ToEmail = MailId;
                    objViewer.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string path = "";
                    SaveFileDialog sfd1 = new SaveFileDialog();
                    sfd1.Title = "Save PDF Files";
                    if (sfd1.ShowDialog() == DialogResult.OK)
                    {
                        path = sfd1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sfd1.FileName : sfd1.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }

                    objViewer.FileName = path;
                    objViewer.blnwhatapp = true;
                    objViewer.ToNumber = WhatsAppNo;
                    objViewer.Load_Function();
                }
                else
                {
                    objViewer.Show();
                }



                // Unticks all rows only after a report was shown or sent, so the user can change
                // options and print again without reselecting.
                chkSelectAll.Checked = false;
                int j1;
                for (j1 = 0; j1 < dataGridView1.Rows.Count; j1++)
                {
                    dataGridView1[0, j1].Value = 0;
                }

                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Events

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// When the search box is left empty, the placeholder text is put back and the grid is
        /// bound to a new DataView over the full dt table, so every row shows again and the totals
        /// and colours are recalculated.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                #region CODE

                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting this text raises TextChanged, which skips searching because the text
                    // equals the placeholder; that is why the grid is reset by hand on the next
                    // lines.
                    txtSerch.Text = "type what you looking";
                    DataView table3 = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = table3;
                    Set_Color_CalculateTotal();
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the grid search for every edit except when the box holds the placeholder text; the
        /// grid, box and table are passed by reference to Serch_New.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in the check-box column 0 and not
        /// in the last row, so users can tick rows but cannot change data cells.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int iRow = dataGridView1.Rows.Count;
                int iColumn = oCell.ColumnIndex;
                int Multi = oCell.RowIndex;
                // Example: with 5 rows the last index is 4, so a cell at row 4, column 0 is
                // read-only, while row 3, column 0 is writable.
                if (iColumn != 0 || Multi == iRow - 1)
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
        /// Reloads the invoice grid when the user selection changes, but only while FilterFlag is
        /// "T", so changes made while FilterFlag holds another value do not trigger a reload.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints AgentWiseOutstanding.rpt by filling the report table in one or two passes and
        /// then opening rptViewerCustomer with the MacId value. Unlike the newer prints, it does
        /// not clear the row ticks afterwards.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strIds = "";
                int numRec = 0;
                int intRecordCnt = dataGridView1.Rows.Count;
                // The report table is emptied before any check, so even when this method stops
                // with the "Please Select Any Record." warning, earlier report rows are already
                // gone.
                int delflag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strIds = "";

                // The first pass runs only when chkShowreference is ticked and collects ticked,
                // visible rows whose column 1 back colour is LightYellow; those ids are inserted
                // through the reference-specific call.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < intRecordCnt; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long Id = 0;
                            // Reference rows are recognised by the colour of column 1, compared
                            // through the colour names as strings rather than by a stored flag.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + Id.ToString() + ",";
                                    numRec++;
                                }
                            }
                        }
                    }
                    // Because the string ends with a comma only when numRec is above zero, the cut
                    // is guarded by that count; with no reference rows nothing is inserted in this
                    // pass.
                    if (numRec > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        delflag = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }

                // The id string is reset for the second pass, but numRec is not, so rows counted
                // in the reference pass also count toward the empty-selection check below.
                strIds = "";

                // The second pass takes the ticked, visible rows that are not LightYellow, the
                // ordinary invoices, and walks every row, including the last.
                for (int i = 0; i < intRecordCnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + Id.ToString() + ",";
                                numRec++;
                            }
                        }
                    }
                }
                // If only reference rows were ticked, numRec is above zero and strIds stays empty
                // here, so the agent insert is skipped and the report opens with just the
                // reference rows.
                if (numRec == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    delflag = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds, "");
                }
                else { strIds = ""; }
                ABM_6.Reports.Master.rptViewerCustomer objViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                objViewer.ReportName = "AgentWiseOutstanding.rpt";
                objViewer.ReportPath = Program.oGlobal.RptPath;
                objViewer.ParameterFieldCount = 3;
                // item[0] carries the MacId value, the same value the insert calls run under, to
                // the report.
                objViewer.item[0] = Program.oGlobal.MacId.ToString();
                objViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints rptAgentWiseDueList.rpt for the ticked, visible rows that are not LightYellow,
        /// passing the ids and header flag as report parameters. It always shows the report and
        /// then clears every tick; it has no email or WhatsApp path.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {

                #region code


                int intRecordCnt = dataGridView1.Rows.Count - 1;
                DateTime Fdt = amPeriod.FromDate;
                DateTime Tdt = amPeriod.ToDate;

                int intRecCnt = 0;
                long[] IdArray = new long[intRecordCnt];
                string strIds = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        // Rows coloured LightYellow in column 1 are left out, so reference rows
                        // never reach this report even when ticked.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                IdArray[intRecCnt] = Id;
                                strIds = strIds + Id.ToString() + ",";
                                intRecCnt += 1;
                            }
                        }
                    }
                }
                if (intRecCnt == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The cut needs no length check because the return above ensures at least one id
                // and one trailing comma.
                strIds = strIds.Substring(0, strIds.Length - 1);

                string ViewHeader = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    ViewHeader = "Y";
                }
                else
                {
                    ViewHeader = "N";
                }
                // Only HeaderVisible and strIds1 are passed; the date header built below is not
                // added to the parameter list.
                ABM_6.Reports.Master.rptViewer objViewer = new ABM_6.Reports.Master.rptViewer();
                objViewer.ReportName = "rptAgentWiseDueList.rpt";
                string DateHeader = "From :  " + Fdt.ToShortDateString() + "   To :  " + Tdt.ToShortDateString();

                objViewer.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> oList = new List<Weldano.AmisysItem>();

                oList.Add(new Weldano.AmisysItem("HeaderVisible", 0, ViewHeader, 0));
                oList.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));


                objViewer.ParameterList = oList;

                objViewer.Show();


                chkSelectAll.Checked = false;

                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }

                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Prints AgentCustSummary.rpt or AgentSummary.rpt depending on whether cmbPrintList reads
        /// "AgentWise CustList", by filling the report table the same way as
        /// Print_AgentWiseOutstanding. Both loops stop one short of the last row.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                // strPrint holds the list text captured once, so the reference check below uses
                // the value from the start of the print.
                string strPrint = cmbPrintList.Text.ToString();
                string strIds = "";
                int numRec = 0;

                int delflag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strIds = "";
                // intRecordCnt is one less than the row count, so neither pass looks at the last
                // grid row.
                int intRecordCnt = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < intRecordCnt; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long Id = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // A "reference" value in column 5 stops the print only for
                                    // "Agent Summary", and only for rows that are ticked, visible
                                    // and LightYellow while chkShowreference is ticked.
                                    if ((strPrint == "Agent Summary") && (dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() == "reference"))
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());

                                    strIds = strIds + Id.ToString() + ",";
                                    numRec++;
                                }
                            }
                        }
                    }
                    if (numRec > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        delflag = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }
                strIds = "";

                // numRec keeps the count from the reference pass, so the warning below fires only
                // when neither pass found a row.
                for (int i = 0; i < intRecordCnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + Id.ToString() + ",";
                                numRec++;
                            }
                        }
                    }
                }

                if (numRec == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The "C" argument goes to the insert only for "AgentWise CustList"; every other
                // list text sends an empty string.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    if (cmbPrintList.Text == "AgentWise CustList")
                        delflag = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "C");
                    else
                        delflag = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "");
                }
                else { strIds = ""; }
                ABM_6.Reports.Master.rptViewerCustomer objViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                // The report file follows the same list text as the insert flag above, so the
                // report matches the rows just written to the table.
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    objViewer.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    objViewer.ReportName = "AgentSummary.rpt";
                }

                objViewer.ReportPath = Program.oGlobal.RptPath;
                objViewer.ParameterFieldCount = 3;
                objViewer.item[0] = Program.oGlobal.MacId.ToString();
                objViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints AgentSummary1.rpt or AgentCustSummary1.rpt through rptViewer with the ids and
        /// header flag as parameters, then clears all ticks. A ticked "reference" row can stop the
        /// print before any ids are collected.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {

                #region code


                string strPrint = cmbPrintList.Text.ToString();

                int intRecordCnt = dataGridView1.Rows.Count - 1;
                // The reference check runs only when chkShowreference is ticked and compares
                // against "Agent summaryNew", a different text from the "Agent Summary" tested
                // when the report is chosen below.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < intRecordCnt; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                if ((strPrint == "Agent summaryNew") && (dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() == "reference"))
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }

                DateTime Fdt = amPeriod.FromDate;
                DateTime Tdt = amPeriod.ToDate;

                int intRecCnt = 0;
                long[] IdArray = new long[intRecordCnt];
                // Check that at least one entry is selected 
                string strIds = "";
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long Id = 0;
                        // LightYellow rows are skipped, so only ordinary invoice rows are sent in
                        // strIds1.
                        if (dataGridView1[1, j].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                Id = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                IdArray[intRecCnt] = Id;
                                strIds = strIds + Id.ToString() + ",";
                                intRecCnt += 1;
                            }
                        }
                    }
                }
                if (intRecCnt == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Safe to cut without a length check: the count test above guarantees a trailing
                // comma.
                strIds = strIds.Substring(0, strIds.Length - 1);

                string ViewHeader = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    ViewHeader = "Y";
                }
                else
                {
                    ViewHeader = "N";
                }
                ABM_6.Reports.Master.rptViewer objViewer = new ABM_6.Reports.Master.rptViewer();
                // Only the exact text "Agent Summary" selects AgentSummary1.rpt; any other text,
                // including "Agent summaryNew", selects AgentCustSummary1.rpt.
                if (strPrint == "Agent Summary")
                {
                    objViewer.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    objViewer.ReportName = "AgentCustSummary1.rpt";
                }
                string DateHeader = "From :  " + Fdt.ToShortDateString() + "   To :  " + Tdt.ToShortDateString();

                objViewer.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> oList = new List<Weldano.AmisysItem>();

                // As in the other new-style agent print, only the header flag and the id string go
                // to the report; DateHeader is built but not passed.
                oList.Add(new Weldano.AmisysItem("HeaderVisible", 0, ViewHeader, 0));
                oList.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));


                objViewer.ParameterList = oList;

                objViewer.Show();


                chkSelectAll.Checked = false;

                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }

                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Each time the last-year check box changes, whether it is ticked or unticked, the period
        /// is reset to month-wise with every month, and the grid is reloaded.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Period and Month are set before Fill_InviceGridView so the reload uses the reset
                // period.
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }

        

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Any change of the show-reference check box reloads the grid, so the set of reference
        /// rows, and the ticks on them, come from a fresh load.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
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
        /// Opens the transaction form as a modal dialog for the double-clicked invoice, filling it
        /// from the IM_Id, IM_StrInvNo, IM_Date, CustName and IM_BillAmt cells of the current row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction Frm = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow row = new DataGridViewRow();
                // With no current row, reading Index throws, and the catch block shows and logs
                // the error.
                row = dataGridView1.CurrentRow;
                int index = row.Index;
                // Double-clicking the last grid row does nothing, the same row CellEnter keeps
                // read-only.
                if ((dataGridView1.Rows.Count - 1) == index)
                    return;
                // The id and date are converted from the cell text, so an empty or malformed cell
                // throws, and the catch block reports it before the dialog opens.
                long Id = Convert.ToInt64(dataGridView1["IM_Id", index].Value.ToString());

                Frm.Id = Id;

                Frm.InvoiceNum = dataGridView1["IM_StrInvNo", index].Value.ToString();
                Frm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", index].Value.ToString());
                Frm.AccName = dataGridView1["CustName", index].Value.ToString();
                Frm.Amt = dataGridView1["IM_BillAmt", index].Value.ToString();
                // TableName tells the transaction form which table to use; "invoice_transaction"
                // is fixed here.
                Frm.TableName = "invoice_transaction";
                Frm.StartPosition = FormStartPosition.CenterParent;
                Frm.ShowDialog();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the invoice grid whenever the agent list selection changes, so the rows follow
        /// the chosen agent filter.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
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
        /// Places the agent list at fixed offsets of 430 and 96 from the gbWork group box and sets
        /// its company object, section name and group number before it is shown.
        /// </summary>
        private void alstagent_ShowList()
        {

            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;

                alstagent.objCmp = Program.MyCmp2;
                alstagent.strSectionName = "UserAccountList12";
                // GrpNo is taken from the global agent group number, converted to text.
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion
    }
}
