/*
 * Handles the agent commission, report printing, search and grid events of the invoice list form.
 * Commission and print actions look for rows of dataGridView1 whose first-column check box is
 * ticked and which are visible, and join their IM_Id values into a comma-separated string. That
 * string either feeds data-layer calls that stage report rows before a viewer opens with
 * Program.oGlobal.MacId, or goes to the report directly as a named parameter. The agent reports
 * handle rows whose column 1 is back-coloured LightYellow apart from the others. Most print paths
 * end by unticking every row and chkSelectAll, while the search, cell-entry and filter handlers
 * rebind or refill the grid through dt and Fill_InviceGridView.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressDiscList : Form
    {
       /// <summary>
       /// Starts commission generation for the ticked paid invoices of the agent chosen in
       /// alstagent. It checks, in order, that an agent filter is set, that at least one row is
       /// selected and that the selection helper reported no blocking row. It then asks for
       /// confirmation and opens frmAgentcommNew under this form's MDI parent, passing the id
       /// string and the agent id. The child form is shown modelessly, so this handler returns at
       /// once and does no commission work itself.
       /// </summary>
       private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                // The new row object is replaced on the next line, so CurrentRow is the value that
                // counts. If the grid has no current row, reading Index throws and the catch block
                // reports it, so none of the checks below run.
                DataGridViewRow dataRow = new DataGridViewRow();
            dataRow = dataGridView1.CurrentRow;
            // intRow is a form field, so the current row index stays available to other members of
            // the class after this handler returns.
            intRow = dataRow.Index;
            // A SelId of 0 means no agent is chosen in the filter. Focus moves there so the user
            // can pick one.
            if (alstagent.SelId == 0)
            {
                MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstagent.Focus();
                return;
            }
            string strIds = "";
            int intNorows = 0;
            bool blnPStatus = false;
            // Get_Selected_PaidInvoices returns the id string and fills both ref arguments. One is
            // the count of selected rows, and the other is a flag that blocks generation with the
            // "only Paid records" warning when it is true.
            strIds = Get_Selected_PaidInvoices(ref intNorows, ref blnPStatus);
            long l = strIds.Length;
            if (intNorows <= 0)
            {
                MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (blnPStatus == true)
            {
                MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult dResult = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            switch (dResult)
            {
                case DialogResult.Yes:
                    // UpdateAFlag is set to "F" only on the Yes path, before the child form opens.
                    // A No answer leaves it unchanged.
                    UpdateAFlag = "F";
                    ABM_6.Forms.Invoice.frmAgentcommNew FrmGAgency1 = new ABM_6.Forms.Invoice.frmAgentcommNew();
                    FrmGAgency1.MdiParent = this.MdiParent;
                    // DirectFlag "T", strChallanId and AgentId are all assigned before Show, so
                    // they are in place when the child form loads.
                    FrmGAgency1.DirectFlag = "T";
                    FrmGAgency1.strChallanId = strIds;
                    FrmGAgency1.AgentId = alstagent.SelId;
                    FrmGAgency1.Show();
                    break;
                case DialogResult.No:
                    break;
            }
            }
            catch (Exception ex)
            {
                // Every handler in this class formats errors the same way: the form Name, the
                // method name taken by reflection, the exception message and its source, separated
                // by tildes. The text is shown to the user and then written to the exception log,
                // so no exception leaves the handler.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the detailed invoice list through rptViewerCustomer. A first pass refuses the
        /// whole print if any ticked, visible row has "reference" in column 5. Otherwise
        /// Get_Selected_Invoices builds the id list, and the data layer stages the report rows
        /// before the report is printed or previewed.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int norows = dataGridView1.Rows.Count;
                string strid1 = "";
                List<Int64> InvoiceIds = new List<Int64>();
                DataGridViewRow dataRow = new DataGridViewRow();
                dataRow = dataGridView1.CurrentRow;
                intRow = dataRow.Index;
                string strIds = "";
                int intNorows = 0;
                // This check covers every row, the last one included. A single reference row among
                // many selected rows still aborts the print before any data is touched.
                for (int chkcnt = 0; chkcnt < norows; chkcnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, chkcnt].Value) == true)
                    {
                        if (dataGridView1.Rows[chkcnt].Visible == true)
                        {
                            // The null test comes first, so a blank column 5 cell is skipped
                            // instead of throwing on ToString.
                            if (dataGridView1[5, chkcnt].Value != null && dataGridView1[5, chkcnt].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                // The helper fills intNorows through ref, and a value of zero means nothing usable
                // was ticked.
                strIds = Get_Selected_Invoices(ref intNorows);
                if (intNorows <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
           
                // The delete runs first and the insert with the joined ids runs second. Both
                // finish before the viewer object is created.
                long i=Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                 i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strIds);
                ABM_6.Reports.Master.rptViewerCustomer DMC1 = new ABM_6.Reports.Master.rptViewerCustomer();
                DMC1.ReportName = "InvoiceListDetail.rpt";
                strid1 = "InvoiceListDetail.rpt";
                DMC1.ReportPath = Program.oGlobal.RptPath;
                DMC1.ParameterFieldCount = 3;
                // Only parameter[0], the machine id, is set. The array is passed with a field
                // count of 3 to the direct print call.
                string[] parameter = new string[10];
                parameter[0] = Program.oGlobal.MacId.ToString();
                // With preview off, the report goes straight to the printer through the static
                // call and DMC1 is never shown. With preview on, the same machine id goes into
                // item[0] and the viewer opens.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strid1, Program.oGlobal.RptPath, 3, parameter);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    DMC1.item[0] = Program.oGlobal.MacId.ToString();
                    DMC1.Show();
                }

                // After printing, chkSelectAll is cleared and column 0 of every row is set to 0,
                // which Convert.ToBoolean reads as false, so the next print starts with nothing
                // ticked. The early returns above skip this reset.
                int cnt1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i1 = 0; i1 < cnt1; i1++)
                {
                    dataGridView1[0, i1].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Builds the invoice detail report from a parameter list instead of staged rows. It
        /// refuses the print if a ticked, visible row is a reference row, then joins the IM_Id of
        /// every ticked, visible row. The report then goes to email, to a saved PDF for
        /// chkWhatsapp, to an export-and-upload for chkwhatsappnew, or to the on-screen viewer.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strid1 = "";
                int endcnt;
                // endcnt is Rows.Count - 1, so the reference check below stops before the last
                // row. That is the row dataGridView1_CellEnter keeps read-only.
                endcnt = dataGridView1.Rows.Count - 1;

                for (int chkcnt = 0; chkcnt < endcnt; chkcnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, chkcnt].Value) == true)
                    {
                        if (dataGridView1.Rows[chkcnt].Visible == true)
                        {
                            if (dataGridView1[5, chkcnt].Value != null)
                            {
                                if (dataGridView1[5, chkcnt].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;

                                }
                            }
                        }
                    }

                }
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intNorows = 0;
                long[] InvoiceIds = new long[endcnt];

                // This scan covers every row. Each id is appended with a trailing comma, so ids
                // 12, 15 and 20 give "12,15,20,", which the trim below turns into "12,15,20". A
                // null or non-numeric IM_Id throws from ToString or Int64.Parse and ends in the
                // catch block.
                for (int chkcnt = 0; chkcnt < dataGridView1.Rows.Count; chkcnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, chkcnt].Value) == true)
                    {
                        long lngid = 0;
                        if (dataGridView1.Rows[chkcnt].Visible == true)
                        {
                            lngid = Int64.Parse(dataGridView1["IM_Id", chkcnt].Value.ToString());
                            strid1 = strid1 + lngid + ",";
                            InvoiceIds[intNorows] = lngid;
                            intNorows = intNorows + 1;
                        }
                    }
                }
               
                if (intNorows <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Trims the one trailing comma. The length test keeps Substring from being called
                // on an empty string.
                if (strid1.Length > 0)
                {
                    strid1 = strid1.Substring(0, strid1.Length - 1);
                }
                // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise.
                string headervisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    headervisible = "Y";
                }
                else
                {
                    headervisible = "N";
                }
                string PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    PymtDaysFlag = "Y";
                }
                else
                {
                    PymtDaysFlag = "N";
                }
                ABM_6.Reports.Master.rptViewer DMC1 = new ABM_6.Reports.Master.rptViewer();
             
                DMC1.ReportName = "rptInvoiceDetailsList.rpt";

                // The dates are formatted with ToShortDateString, so the header follows the
                // current culture's short date pattern.
                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                DMC1.ReportPath = Program.oGlobal.RptPath;

                // Parameters are passed by name. OrderBy is fixed to "D" here, while
                // Print_GSTSummary takes it from cmbOrderBy.
                List<Weldano.AmisysItem> olist = new List<Weldano.AmisysItem>();
                olist.Add(new Weldano.AmisysItem("HeaderVisible", 0, headervisible, 0));
                olist.Add(new Weldano.AmisysItem("strIds1", 0, strid1, 0));
                olist.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                olist.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                olist.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                olist.Add(new Weldano.AmisysItem("Header", 0, Header, 0));
                DMC1.ParameterList = olist;

                // The delivery options are tested in order, so when several boxes are ticked email
                // wins, then chkWhatsapp, then chkwhatsappnew. The viewer is shown only when none
                // of them is ticked.
                if (chkEmail.Checked == true)
                {
                    DMC1.blnmail = true;
                    DMC1.ToEmail = MailId;
                    DMC1.Load_Function();  
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string filename = "";
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "Save PDF Files";

                    if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // ".pdf" is appended unless the chosen name already ends with it. If the
                        // dialog is cancelled, nothing is exported or sent.
                        filename = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                    }
                    else
                        return;

                    // The chosen path is handed to the viewer before Load_Function runs, together
                    // with blnwhatapp and the number held in WhatsAppNo.
                    DMC1.FileName = filename;
                    DMC1.blnwhatapp = true;
                    DMC1.ToNumber = WhatsAppNo;
                    DMC1.Load_Function();
                }
                else if (chkwhatsappnew.Checked == true)
                {
                    // ExportFlag and UploadFlag are set to "T", with blnwhatapp off, before
                    // Load_Function runs. The viewer's strAdress and strfileName are read only
                    // after it returns and are passed to callWhatsAPP_api. That call is skipped
                    // when WhatsAppNo is null or empty.
                    DMC1.ExportFlag = "T";
                    DMC1.UploadFlag = "T";
                    DMC1.blnwhatapp = false;
                    DMC1.Load_Function();
                    if (!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", DMC1.strAdress, DMC1.strfileName);
                    }

                }
                else
                {
                    DMC1.Show();
                }
                // This is the same reset as in the other print paths. A cancelled save dialog
                // returns earlier and leaves the ticks in place.
                chkSelectAll.Checked = false;
                for (int chkcnt = 0; chkcnt < dataGridView1.Rows.Count; chkcnt++)
                {
                    dataGridView1[0, chkcnt].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        /// <summary>
        /// Prints one of several sales GST or TCS summaries for the ticked, visible rows. The
        /// report file comes from the exact text of cmbPrintList, the sort order from cmbOrderBy
        /// and the sub-header from cmbRegisterd. Delivery follows the same order as
        /// Print_InvoiceListdetailNew: email, saved PDF, export-and-upload, then the viewer.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strid1 = "";
                int endcnt;
                endcnt = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intnorows = 0;
                // Unlike the detail list, no reference-row check runs here, so every ticked,
                // visible row adds its IM_Id.
                for (int chkcnt = 0; chkcnt < dataGridView1.Rows.Count; chkcnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, chkcnt].Value) == true)
                    {
                        long lngid = 0;
                        if (dataGridView1.Rows[chkcnt].Visible == true)
                        {
                            lngid = Int64.Parse(dataGridView1["IM_Id", chkcnt].Value.ToString());
                            strid1 = strid1 + lngid + ",";
                            intnorows = intnorows + 1;
                        }
                    }
                }

                if (intnorows <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strid1.Length > 0)
                {
                    strid1 = strid1.Substring(0, strid1.Length - 1);
                }
                string headervisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    headervisible = "Y";
                }
                else
                {
                    headervisible = "N";
                }
                // "D" is sent only when cmbOrderBy shows exactly "Date". Any other text, an empty
                // one included, sends "N".
                string sortOrder = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    sortOrder = "D";
                }
                else
                {
                    sortOrder = "N";

                }
                ABM_6.Reports.Master.rptViewer DMC1 = new ABM_6.Reports.Master.rptViewer();
                // The text must match one of these captions exactly, case and hyphens included. If
                // it matches none of them, no ReportName is assigned here before the viewer is
                // used.
                if(cmbPrintList.Text == "GST Summary")
                {
                    DMC1.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if(cmbPrintList.Text == "TCS Summary")
                {
                    DMC1.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    DMC1.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    DMC1.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    DMC1.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    DMC1.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    DMC1.ReportName = "rptSalesGSTSummary1.rpt";
                }
                string Header = "From :  "+FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                DMC1.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> olist = new List<Weldano.AmisysItem>();
                olist.Add(new Weldano.AmisysItem("HeaderVisible", 0, headervisible, 0));
                olist.Add(new Weldano.AmisysItem("strIds1", 0, strid1, 0));
                olist.Add(new Weldano.AmisysItem("OrderBy", 0, sortOrder, 0));
                olist.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                olist.Add(new Weldano.AmisysItem("Header", 0, Header , 0));
                // FromDate and ToDate are also sent as separate parameters, in the same short date
                // form as the header.
                olist.Add(new Weldano.AmisysItem("FromDate", 0, FromDate.ToShortDateString(), 0));
                olist.Add(new Weldano.AmisysItem("ToDate", 0, ToDate.ToShortDateString(), 0));
                // The "--ALL--" entry sends an empty SubHeader, and any other selection sends its
                // own text.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    olist.Add(new Weldano.AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    olist.Add(new Weldano.AmisysItem("SubHeader", 0, "", 0));
                }
                DMC1.ParameterList = olist;

                // Delivery follows the same order as in the detail list: email, then chkWhatsapp,
                // then chkwhatsappnew, then the viewer.
                if (chkEmail.Checked == true)
                {
                    DMC1.blnmail = true;
                    DMC1.ToEmail = MailId;
                    DMC1.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string filename = "";
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "Save PDF Files";

                    if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        filename = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                    }
                    else
                        return;
                    // The file name is fixed before blnwhatapp and the number are set and
                    // Load_Function runs.
                    DMC1.FileName = filename;
                    DMC1.blnwhatapp = true;
                    DMC1.ToNumber = WhatsAppNo;
                    DMC1.Load_Function();

                }
                else if (chkwhatsappnew.Checked == true)
                {
                    DMC1.ExportFlag = "T";
                    DMC1.UploadFlag = "T";
                    DMC1.blnwhatapp = false;
                    DMC1.Load_Function();
                    if (!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", DMC1.strAdress, DMC1.strfileName);
                    }

                }
                else
                {
                    DMC1.Show();
                }

                chkSelectAll.Checked = false;
                for (int chkcnt = 0; chkcnt < dataGridView1.Rows.Count; chkcnt++)
                {
                    dataGridView1[0, chkcnt].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Unticking chkSelectAll at the end of the print methods raises this event, which does
        /// nothing.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            

        }


        /// <summary>
        /// When the search box is left empty, the placeholder text comes back and the grid is
        /// rebound to an unfiltered view of dt. Set_Color_CalculateTotal then runs again on the
        /// rebound rows.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the placeholder raises txtSerch_TextChanged, which skips the search
                    // because it compares against this exact string. The two literals must stay
                    // identical.
                    txtSerch.Text = "type what you looking";
                    DataView dvsearch = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dvsearch;
                    Set_Color_CalculateTotal();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Runs the grid search on each edit, except when the text is the placeholder. The grid,
        /// the box and the table are passed by ref to Serch_New.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1,ref txtSerch,ref dt);
            }

        }

        /// <summary>
        /// Toggles ReadOnly for the whole grid on every cell entry, so only the check box column
        /// can be edited, and never on the last row. With 10 rows, entering column 0 of row 3 makes
        /// the grid editable. Entering column 0 of row 9, or column 2 of row 3, makes it read-only.
        /// A null CurrentCell throws on ColumnIndex, and the catch block reports it.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        try
        {   
            DataGridViewCell dataCell = dataGridView1.CurrentCell;
            int nor = dataGridView1.Rows.Count;
            int ncol = dataCell.ColumnIndex;
            int nr = dataCell.RowIndex;
            if (ncol == 0 && (nr != nor - 1))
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
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

        }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            

        }

        /// <summary>
        /// Refills the grid on a user selection only when FilterFlag is "T". Any other value leaves
        /// the grid as it is.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Prints the agent-wise outstanding report from staged rows. Report rows are cleared
        /// first. If chkShowreference is ticked, ticked visible rows whose column 1 is LightYellow
        /// are staged through Insert_DataFromReference_In_RptInvoice. A second pass stages the
        /// other ticked visible rows through Insert_AgentOutsatnding_In_RptInvoiceNew, and then
        /// rptViewerCustomer opens with the machine id.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {

            try
            {
                string strid1;
                int intnorows = 0;
                int cnt;
                cnt = dataGridView1.Rows.Count;
                long value=Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strid1 = "";
                if (chkShowreference.Checked == true)
                {
                    for (int chkcnt = 0; chkcnt < cnt; chkcnt++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, chkcnt].Value) == true)
                        {
                            long lngid = 0;
                            // Colours are compared by their ToString text, so a row matches only
                            // when its back colour was set to the named LightYellow. The same
                            // colour given as ARGB values prints a different string and is treated
                            // as a normal row.
                            if (dataGridView1[1, chkcnt].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[chkcnt].Visible == true)
                                {
                                    lngid = Int64.Parse(dataGridView1["IM_Id", chkcnt].Value.ToString());
                                    strid1 = strid1 + lngid + ",";
                                    intnorows = intnorows + 1;
                                }
                            }
                        }
                    }
                    // The count guards this trim, since each counted row appended one id and one
                    // comma.
                    if (intnorows > 0)
                    {
                        strid1 = strid1.Substring(0, strid1.Length - 1);

                        value = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strid1);
                    }
                    else
                    {
                        strid1 = "";
                    }
                }
                // strid1 is cleared for the second pass but intnorows is not, so the count checked
                // below includes highlighted rows. If only two highlighted rows are ticked,
                // intnorows is 2 and the check passes. strid1 stays empty, so no second insert
                // runs, and the report still opens.
                strid1 = "";
                for (int chkcnt = 0; chkcnt < cnt; chkcnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, chkcnt].Value) == true)
                    {
                        long lngid = 0;
                        // Highlighted rows never enter this pass, so when chkShowreference is
                        // unticked they are left out of the report entirely.
                        if (dataGridView1[1, chkcnt].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[chkcnt].Visible == true)
                            {
                                lngid = Int64.Parse(dataGridView1["IM_Id", chkcnt].Value.ToString());
                                strid1 = strid1 + lngid + ",";
                                intnorows = intnorows + 1;
                            }
                        }
                    }
                }
                if (intnorows <=  0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strid1.Length > 0)
                {
                    strid1 = strid1.Substring(0, strid1.Length - 1);
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strid1, "");
                }
                else
                {
                    strid1 = "";
                }
                // The viewer is shown with the machine id in item[0]. This method does not clear
                // the row ticks afterwards.
                ABM_6.Reports.Master.rptViewerCustomer DMC1 = new ABM_6.Reports.Master.rptViewerCustomer();
                DMC1.ReportName = "AgentWiseOutstanding.rpt";
                DMC1.ReportPath = Program.oGlobal.RptPath;
                DMC1.ParameterFieldCount = 3;
                DMC1.item[0] = Program.oGlobal.MacId.ToString();
                DMC1.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        /// <summary>
        /// Prints the agent-wise due list from the IM_Id values of ticked, visible rows that are
        /// not highlighted LightYellow. The ids go to the report as the strIds1 parameter together
        /// with HeaderVisible, and the report always opens in the on-screen viewer.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {

            try
            {
                int endcnt;
                endcnt = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intNorows = 0;
                long[] InvoiceIds = new long[endcnt];
                string strid1 = "";
                for (int chkcnt = 0; chkcnt < dataGridView1.Rows.Count; chkcnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, chkcnt].Value) == true)
                    {
                        long lngid = 0;
                        if (dataGridView1[1, chkcnt].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[chkcnt].Visible == true)
                            {
                                lngid = Int64.Parse(dataGridView1["IM_Id", chkcnt].Value.ToString());
                                InvoiceIds[intNorows] = lngid;
                                strid1 = strid1 + lngid + ",";
                                intNorows = intNorows + 1;
                            }
                        }

                    }
                }
                if (intNorows <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // No length test is needed here, because the count check above guarantees at least
                // one id and its trailing comma.
                strid1 = strid1.Substring(0, strid1.Length - 1);
                string headervisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    headervisible = "Y";
                }
                else
                {
                    headervisible = "N";
                }
                ABM_6.Reports.Master.rptViewer DMC1 = new ABM_6.Reports.Master.rptViewer();

                DMC1.ReportName = "rptAgentWiseDueList.rpt";
                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                DMC1.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> olist = new List<Weldano.AmisysItem>();
                olist.Add(new Weldano.AmisysItem("HeaderVisible", 0, headervisible, 0));
                olist.Add(new Weldano.AmisysItem("strIds1", 0, strid1, 0));
                DMC1.ParameterList = olist;
                DMC1.Show();

                // The ticks are cleared only after the viewer has been given its parameters and
                // shown.
                chkSelectAll.Checked = false;
                for (int chkcnt = 0; chkcnt < dataGridView1.Rows.Count; chkcnt++)
                {
                    dataGridView1[0, chkcnt].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Prints the agent summary or the agent-wise customer list from staged rows. It follows
        /// the same steps as Print_AgentWiseOutstanding: clear the report rows, stage highlighted
        /// rows when chkShowreference is ticked, then stage the other ticked rows. The mode
        /// argument for that last step is chosen from cmbPrintList before rptViewerCustomer opens.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string reportname = cmbPrintList.Text.ToString();


                string strid1;
                int intnorows = 0;

                int rptCnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strid1 = "";
                int endcnt;
                // Both passes here stop at Rows.Count - 1, so the last row is never collected.
                endcnt = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    for (int chkcnt = 0; chkcnt < endcnt; chkcnt++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, chkcnt].Value) == true)
                        {
                            long lngid = 0;
                            if (dataGridView1[1, chkcnt].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[chkcnt].Visible == true)
                                {
                                    // The reference refusal applies only to highlighted rows in
                                    // this pass, and only for the "Agent Summary" caption. A
                                    // refusal ends the method after the delete above has already
                                    // run.
                                    if (reportname == "Agent Summary")
                                    {
                                        if (dataGridView1[5, chkcnt].Value != null)
                                        {
                                            if (dataGridView1[5, chkcnt].Value.ToString() == "reference")
                                            {
                                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                return;

                                            }
                                        }
                                    }
                                    lngid = Int64.Parse(dataGridView1["IM_Id", chkcnt].Value.ToString());
                                    strid1 = strid1 + lngid + ",";
                                    intnorows = intnorows + 1;
                                }
                            }
                        }
                    }
                    if (intnorows > 0)
                    {
                        strid1 = strid1.Substring(0, strid1.Length - 1);
                        rptCnt = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strid1);
                    }
                    else
                    {
                        strid1 = "";
                    }

                }

                // As in Print_AgentWiseOutstanding, intnorows carries over from the highlighted
                // pass. A selection of only highlighted rows therefore passes the check without a
                // second insert.
                strid1 = "";
                for (int chkcnt = 0; chkcnt < endcnt; chkcnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, chkcnt].Value) == true)
                    {
                        long lngid = 0;
                        if (dataGridView1[1, chkcnt].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[chkcnt].Visible == true)
                            {
                                lngid = Int64.Parse(dataGridView1["IM_Id", chkcnt].Value.ToString());
                                strid1 = strid1 + lngid + ",";
                                intnorows = intnorows + 1;
                            }
                        }
                    }
                }
                if (intnorows <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strid1.Length > 0)
                {
                    strid1 = strid1.Substring(0, strid1.Length - 1);
                    // The second argument is "C" for "AgentWise CustList" and "" for every other
                    // caption. The same caption test chooses AgentCustSummary.rpt over
                    // AgentSummary.rpt below.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strid1,"C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strid1, "");
                    }

                }
                else
                {
                    strid1 = "";
                }

                    ABM_6.Reports.Master.rptViewerCustomer DMC1 = new ABM_6.Reports.Master.rptViewerCustomer();
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        DMC1.ReportName = "AgentCustSummary.rpt";
                    }
                    else
                    {
                        DMC1.ReportName = "AgentSummary.rpt";
                    }
                    DMC1.ReportPath = Program.oGlobal.RptPath;
                    DMC1.ParameterFieldCount = 3;
                    DMC1.item[0] = Program.oGlobal.MacId.ToString();
                    DMC1.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Builds the agent summaries from a parameter list instead of staged rows. An optional
        /// reference check runs first. The IM_Id values of ticked, visible, non-highlighted rows
        /// then go to the report as strIds1 with HeaderVisible, and the viewer opens before the
        /// ticks are cleared.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string reportname = cmbPrintList.Text.ToString();

                int endcnt;
                endcnt = dataGridView1.Rows.Count - 1;

                if (chkShowreference.Checked == true)
                {
                    for (int chkcnt = 0; chkcnt < endcnt; chkcnt++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, chkcnt].Value) == true)
                        {
                            if (dataGridView1.Rows[chkcnt].Visible == true)
                            {
                                // The refusal runs only when chkShowreference is ticked and the
                                // caption equals "Agent summaryNew" exactly, case included.
                                if (reportname == "Agent summaryNew")
                                {
                                    if (dataGridView1[5, chkcnt].Value != null)
                                    {
                                        if (dataGridView1[5, chkcnt].Value.ToString() == "reference")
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
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intNorows = 0;
                long[] InvoiceIds = new long[endcnt];

                string strid1 = "";
                for (int chkcnt = 0; chkcnt < dataGridView1.Rows.Count; chkcnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, chkcnt].Value) == true)
                    {
                        long lngid = 0;
                        if (dataGridView1[1, chkcnt].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[chkcnt].Visible == true)
                            {
                                lngid = Int64.Parse(dataGridView1["IM_Id", chkcnt].Value.ToString());
                                InvoiceIds[intNorows] = lngid;
                                strid1 = strid1 + lngid + ",";
                                intNorows = intNorows + 1;
                            }
                        }
                    }
                }


                if (intNorows <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strid1 = strid1.Substring(0, strid1.Length - 1);
                string headervisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    headervisible = "Y";
                }
                else
                {
                    headervisible = "N";
                }
                ABM_6.Reports.Master.rptViewer DMC1 = new ABM_6.Reports.Master.rptViewer();
                // Only the exact caption "Agent Summary" selects AgentSummary1.rpt. Every other
                // caption, "Agent summaryNew" included, selects AgentCustSummary1.rpt.
                if (reportname == "Agent Summary")
                {
                    DMC1.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    DMC1.ReportName = "AgentCustSummary1.rpt";
                }



                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                DMC1.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> olist = new List<Weldano.AmisysItem>();
                olist.Add(new Weldano.AmisysItem("HeaderVisible", 0, headervisible, 0));
                olist.Add(new Weldano.AmisysItem("strIds1", 0, strid1, 0));

                DMC1.ParameterList = olist;
                DMC1.Show();

                chkSelectAll.Checked = false;
                for (int chkcnt = 0; chkcnt < dataGridView1.Rows.Count; chkcnt++)
                {
                    dataGridView1[0, chkcnt].Value = 0;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Resets amPeriod to month-wise with the all-months entry before refilling, so the refill
        /// reads that period rather than the range set before.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Refills the grid on each toggle. The agent print methods read the same box to decide
        /// whether highlighted rows are staged.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
    }
}
