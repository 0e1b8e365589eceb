/*
 * Handles the actions of the invoice list grid: manual clearing of bills, generating, cancelling
 * and printing e-invoices and e-way bills, a JSON export for an agent, and sharing the selected
 * bills by e-mail or WhatsApp. Most actions scan dataGridView1 for rows whose first-column
 * checkbox is ticked. They collect the IM_Id values of those rows into a comma-separated string,
 * pass it to Program.ObjInvoiceDL and then reload the grid through FillGV. The text of
 * cmbPrintList decides which operation a generate or print call performs, and chkEmail switches
 * printing and export from on-screen output to e-mail. Shared form state, namely GvId, intRow, dt
 * and ObjInvoiceFilter, links the manual-clear handler to the single-row refresh in Update_FillGV.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;
using ABM_6.Reports.Master;
using ClassLibrary1;
using ObbeNix;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoice
{

    public partial class frmGInvoiceEVRARAList : Form
    {
        #region Events
        /// <summary>
        /// Toggles the manual-clear mark of the current bill. A bill already marked cleared
        /// (IM_RMClear "T") is offered for unclearing and any other bill is offered for clearing.
        /// Both paths end by refreshing only that bill's row.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)

        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                    return;
                // The last grid row is never acted on; with it selected, the handler leaves
                // without changing anything.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    // GvId holds the bill's key for ManualClear_Bill and for the later single-row
                    // refresh, so it must be set before either of them runs.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                    return;
                // Rows whose fourth cell is painted LightYellow are refused. The colours are
                // compared through their string forms.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                // Null or empty cells default to "F", both for IM_RMClear and for Flag below.
                String RMClear = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    RMClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }

                String flag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    flag = dataGridView1["Flag", intRow].Value.ToString();
                }

                // A Flag of "C" without a manual-clear mark means the bill was cleared some other
                // way, so it can be neither cleared nor uncleared here. Example: Flag "C" with an
                // empty IM_RMClear gives RMClear "F" and stops at this message.
                if (flag == "C" && RMClear == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                // With RMClear "T", a Yes answer writes "F" back and turns the mark off; the else
                // branch below writes "T" instead.
                if (RMClear == "T")
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            // The GvId > 0 guard keeps a zero or negative key from reaching the
                            // data layer.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            // A No answer only writes to the log; the grid refresh after the
                            // switch still runs.
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                else
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                // Update_FillGV reads GvId, so the refresh has to happen before GvId is reset to
                // zero.
                Update_FillGV();
                GvId = 0;

            }
            catch (Exception ex)
            {
                // Any failure, including an IM_Id that is not numeric, is shown to the user and
                // written to the exception log instead of being passed on.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The period picker is visible only while checkBox1 is ticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBox1.Checked)
            {
                amisysPeriod1.Visible = true;
            }
            else
            {
                amisysPeriod1.Visible = false;
            }
        }
        /// <summary>
        /// Re-reads the bill identified by GvId and swaps it into the bound table dt. It then
        /// re-sorts and rebinds the table so the grid shows the fresh values in their usual place.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtDummy = new DataTable();
            // ReadAll_InvoiceList_GST fills dtDummy for the current filter and this key; only its
            // first row is used.
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtDummy, ObjInvoiceFilter, GvId);


            // When the read returns no rows, dt is left as it is and is only re-sorted and
            // rebound.
            if (dtDummy.Rows.Count > 0)
            {
                // Select matches IM_Id against GvId as a quoted literal, and the first match is
                // removed. Removing it before ImportRow keeps the same bill from appearing twice.
                DataRow[] ds = dt.Select("IM_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(ds[0]);

                dt.Rows.RemoveAt(index);

                // ImportRow appends the refreshed copy at the end of dt, which is why the sort
                // below is needed to return it to date order.
                dt.ImportRow(dtDummy.Rows[0]);

            }

            DataView dv = new System.Data.DataView(dt);
            // Rows are sorted by IM_date and then IM_InvoiceNo, both ascending. ToTable builds a
            // new table, so dt is reassigned and the grid is rebound to that new table.
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;

            // Called after every rebind so that the row colouring and totals match the new data.
            Set_Color_CalculateTotal();

        }

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // FilterFlag gates every filter combo: while it holds anything other than "T", a
                // selection change does not reload the grid.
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

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs after a header click so that colouring and totals are applied again to the rows in
        /// their new order.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        #endregion Events

        /// <summary>
        /// Runs the e-invoice action named by cmbPrintList, which is generate, cancel or print. The
        /// loop gathers the IM_Id of each ticked, visible row that suits the action. The second
        /// half sends that list to the data layer and reloads the grid.
        /// </summary>
        public void Generate_EInvoice()
        {
            int response = 0;



            // A missing GSTId stops every action before any row is read.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string PDFPath = Program.oGlobal.EwayPath;
            int SelectedRecords = 0;
            // StrRefIds collects ids as "id," pieces, and SelectedRecords counts them for the
            // single-record rule used when cancelling.
            string StrRefIds = "";
            string EInvoiveNo = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // PDFPath is rebuilt from EwayPath for each row so that file names from earlier
                // rows don't pile up in it.
                PDFPath = Program.oGlobal.EwayPath;
                // Column 0 holds the selection checkbox. Hidden rows are skipped even when they
                // are ticked.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    Int64 StrRefId = 0;
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        string InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        EInvoiveNo = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                        string Filename = InvoiceNo + "_" + EInvoiveNo;
                        PDFPath = PDFPath + Filename + ".pdf";

                        // For generation, a bill that already has an IRN is unticked and skipped,
                        // and the scan goes on with the next row.
                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            if (EInvoiveNo != "")
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + InvoiceNo + " ",
                                    "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                continue;
                            }
                            else
                            {
                                StrRefId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                StrRefIds = StrRefIds + StrRefId.ToString() + ",";
                                SelectedRecords++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // For cancellation, a single ticked bill without an IRN ends the whole
                            // method, so nothing is cancelled even if other ticked bills qualify.
                            if (EInvoiveNo == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            else
                            {
                                StrRefId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                StrRefIds = StrRefIds + StrRefId.ToString() + ",";
                                SelectedRecords++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // For printing, bills without an IRN are unticked without a message
                            // and left out.
                            if (EInvoiveNo == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                StrRefId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                StrRefIds = StrRefIds + StrRefId.ToString() + ",";
                                SelectedRecords++;
                            }
                        }
                    }
                }
            }
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (StrRefIds.Length > 0)
                {
                    // Drops the trailing comma left by the loop. Example: ticked rows with IM_Id
                    // 12 and 15 build "12,15," and are sent as "12,15".
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                response = Program.ObjInvoiceDL.Generate_EInvoice_Http(StrRefIds);

                // FillGV reloads the whole list so that the new IRN values appear. The completion
                // message depends only on a positive response.
                FillGV(ObjInvoiceFilter);

                if (response > 0)
                {
                    MessageBox.Show("E-Invoice Generation Process Completed");
                }

            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The confirmation is asked before the count check, and cancellation accepts
                    // only one bill at a time.
                    if (SelectedRecords > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (StrRefIds.Length > 0)
                    {
                        StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                    }
                    else
                    {

                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    response = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(StrRefIds, "I");
                    // The grid is reloaded after the cancel call whatever its response.
                    FillGV(ObjInvoiceFilter);
                    if (response > 0)
                    {
                        MessageBox.Show("E-Invoice Generation Process Completed");
                    }

                }
                else
                {
                    return;
                }

            }
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {
                // Printing with nothing selected returns without a message.
                if (StrRefIds.Length > 0)
                {
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                else
                {
                    return;
                }
                // Print_EwayBill_Einvoice picks the report file from cmbPrintList, which here
                // reads "E-Invoice-Print".
                Print_EwayBill_Einvoice(StrRefIds, "0");
            }


        }
        /// <summary>
        /// Uses the same selection scan as Generate_EInvoice, but keys on IM_EwayBillNo and takes
        /// IM_StrInvno as the bill number for messages and the PDF name. It handles five combo
        /// texts: generate, cancel, generate PDF, print and ship-to print.
        /// </summary>
        public void Generate_EwayBill()
        {
            int response = 0;
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ",
                   "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string PDFPath = Program.oGlobal.EwayPath;
            int SelectedRecords = 0;
            string StrRefIds = "";
            string EWayBillNo = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                PDFPath = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    Int64 StrRefId = 0;
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        string InvoiceNo = dataGridView1["IM_StrInvno", i].Value.ToString();
                        EWayBillNo = dataGridView1["IM_EwayBillNo", i].Value.ToString();
                        string Filename = InvoiceNo + "_" + EWayBillNo;
                        // The PDF is looked for at EwayPath followed by InvoiceNo_EWayBillNo.pdf,
                        // so EwayPath has to end with a path separator for the file to be found.
                        PDFPath = PDFPath + Filename + ".pdf";

                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {
                            if (EWayBillNo != "")
                            {
                                MessageBox.Show("E-WayBill already Generate for bill no : " + InvoiceNo + " ",
                                    "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                continue;
                            }
                            else
                            {
                                StrRefId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                StrRefIds = StrRefIds + StrRefId.ToString() + ",";
                                SelectedRecords++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            // As with e-invoices, one ticked bill without an e-way bill number
                            // aborts the whole cancel action.
                            if (EWayBillNo == "")
                            {
                                MessageBox.Show("E-WayBill not Generated for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            else
                            {

                                StrRefId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                StrRefIds = StrRefIds + StrRefId.ToString() + ",";
                                SelectedRecords++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {
                            // An existing PDF is opened with the shell's default handler and its
                            // row is not added to the list. Only bills with a number but no file
                            // are sent for PDF generation, and bills with no number are unticked.
                            if (File.Exists(PDFPath))
                            {
                                System.Diagnostics.Process.Start(PDFPath);
                            }
                            else
                            {
                                if (EWayBillNo == "")
                                {
                                    MessageBox.Show("E-WayBill not Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    StrRefId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    StrRefIds = StrRefIds + StrRefId.ToString() + ",";
                                    SelectedRecords++;
                                }
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            // Both print variants take only bills that have an e-way bill number;
                            // the others are unticked without a message.
                            if (EWayBillNo == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                StrRefId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                StrRefIds = StrRefIds + StrRefId.ToString() + ",";
                                SelectedRecords++;
                            }
                        }
                    }
                }
            }
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (StrRefIds.Length > 0)
                {
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Generation sends the whole id list in one call and then reloads the grid.
                response = Program.ObjInvoiceDL.Generate_EwayBill_Http(StrRefIds);
                FillGV(ObjInvoiceFilter);
                if (response > 0)
                {
                    MessageBox.Show("Done");
                }

            }
            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {
                // Unlike the e-invoice cancel, this path asks no confirmation before the
                // single-record check.
                if (SelectedRecords > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (StrRefIds.Length > 0)
                {
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // EWayBillNo still holds the number read from the last ticked visible row. Under
                // the single-record rule, that is the bill being cancelled.
                response = Program.ObjInvoiceDL.Cancel_EwayBill_Http(StrRefIds, EWayBillNo);
                FillGV(ObjInvoiceFilter);
                if (response > 0)
                {
                    MessageBox.Show("Done");
                }


            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                if (StrRefIds.Length > 0)
                {
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                else
                {
                    return;
                }
                // The grid is reloaded after the PDF call whatever its outcome.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(StrRefIds);
                FillGV(ObjInvoiceFilter);
            }
            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (StrRefIds.Length > 0)
                {
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                else
                {
                    return;
                }
                Print_EwayBill_Einvoice(StrRefIds, "0");
            }



        }


        /// <summary>
        /// Chooses the report from the cmbPrintList text, falling back to rptEwaybill.rpt. It
        /// passes the id list, the firm's GST number and name, and a place string as report
        /// parameters.
        /// </summary>
        public void Print_EwayBill_Einvoice(String StrRefIds, String strtype)
        {
            try
            {
                string strRptPath = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    strRptPath = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    strRptPath = "rptEInvoicebill.rpt";
                }

                rptViewer objRptF = new rptViewer();
                List<AmisysItem> PList = new List<AmisysItem>();
                objRptF.ReportName = strRptPath;
                objRptF.ReportPath = Program.oGlobal.RptPath;
                // Example: city A, state B and pincode 123 give the place string "A,B-123".
                String formcitystatePincode = (Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode);

                PList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                PList.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                PList.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                PList.Add(new AmisysItem("Place", 0, formcitystatePincode, 0));
                objRptF.ParameterList = PList;
                // With chkEmail ticked, the report is sent to MailId through Load_Function instead
                // of being shown on screen.
                if (chkEmail.Checked)
                {
                    objRptF.blnmail = true;
                    objRptF.ToEmail = MailId;
                    objRptF.Load_Function();
                }
                else
                {
                    objRptF.Show();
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
        /// Exports the ticked bills as a JSON file for the selected agent and, when chkEmail is
        /// ticked, mails the file to AgentEmail.
        /// </summary>
        public void Read_DataforUpload()
        {
            try
            {
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Select Agent", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); alstagent.Focus(); return;
                }

                ABM6_Invoice.Defination.Invoice ObjInv = new ABM6_Invoice.Defination.Invoice();
                // The last grid row is left out of the scan.
                int dataGridViewRowscount = dataGridView1.Rows.Count - 1;
                int Selected = 0;
                string strRefIds = ""; Int64 StrRefId = 0;
                for (int i = 0; i < dataGridViewRowscount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {

                        StrRefId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strRefIds = strRefIds + StrRefId.ToString() + ",";
                        Selected++;
                    }
                }
                if (Selected == 0)
                {
                    MessageBox.Show("Select Record To Upload", "", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;

                }
                // Selected is at least one at this point, so there is always a trailing comma to
                // drop.
                strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                // Files go under the application folder in Bills\<CmpCode>\Json\, which is created
                // the first time it is needed.
                string strRptPath = AppDomain.CurrentDomain.BaseDirectory + "Bills\\" + Program.oGlobal.CmpCode + "\\Json\\";
                if (!Directory.Exists(strRptPath))
                    Directory.CreateDirectory(strRptPath);
                DataTable DtGetGridValue = new DataTable();
                DtGetGridValue = Program.ObjInvoiceDL.ReadAll_InvoiceList_GST_CSV(strRefIds);
                string jsonString = Program.ObjInvoiceDL.DataTableToJSONWithStringBuilder(DtGetGridValue);
                string Currenttime = "";
                // The stamp is year, month, day, 24-hour hour, minutes and seconds, followed by
                // the AM/PM designator. It is appended to the agent's display text to form the
                // file name.
                Currenttime = DateTime.Now.ToString("yyyyMMddHHmmsstt");
                string filePath = strRptPath + alstagent.SelText + Currenttime + ".json";
                // The file is written before the e-mail checks, so it exists even when mailing is
                // skipped or refused.
                File.WriteAllText(filePath, jsonString);
                string MessageText = "Dear Sir/Madam,"
                          + System.Environment.NewLine + System.Environment.NewLine
                          + "Please find the attachment. "
                          + System.Environment.NewLine + System.Environment.NewLine;


                if (chkEmail.Checked)
                    {
                        // A missing agent e-mail returns here, without the success message.
                        if (AgentEmail == "")
                        {
                            MessageBox.Show("Add Agent Email "); return;
                        }

                        Program.ObjInvoiceDL.Send_Email(filePath, AgentEmail, "Invoice Bill", MessageText);
                    }

                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information); return;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When e-mail output is on but the sender address or password is empty, this shows one
        /// shared warning and returns false. When chkEmail is off, it returns true without any
        /// checks.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {

                if (chkEmail.Checked)
                {
                    String message = "";
                    message = "Please configure email" + System.Environment.NewLine;
                    message += " Menu : Setting -> SMS and E-Mail Setting ";

                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(message, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(message, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// E-mail and WhatsApp modes exclude each other. Unchecking chkWhatsapp fires its own
        /// handler, which sets the button to "&amp;Print", so this caption is assigned afterwards
        /// and wins.
        /// </summary>
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked)
            {
                chkWhatsapp.Checked = false;
                // Validate_Mail only warns here; the box stays ticked even when the mail settings
                // are empty.
                Validate_Mail();
                btnPrintNew.Text = "E-Mail";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }

        /// <summary>
        /// Mirrors chkEmail_CheckedChanged: unchecking chkEmail first lets its handler reset the
        /// caption, and the WhatsApp caption is then set over it.
        /// </summary>
        private void chkWhatsapp_CheckedChanged(object sender, EventArgs e)
        {
            if (chkWhatsapp.Checked)
            {
                chkEmail.Checked = false;
                btnPrintNew.Text = "&Whatsapp";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }
        /// <summary>
        /// Builds one WhatsApp message from every ticked row and opens it in WhatsApp Web once for
        /// each enabled contact number. All ticked rows must belong to the same customer.
        /// </summary>
        public bool sendSMS_WhatsApp(String[] SMSDescription, String[] itemType, String strFlag)
        {
            try
            {
                string MsgText = "";
                String MssageString = "";
                Boolean blnIsError = false;
                SmsVariable ObjSMSVariable;
                int rowscount = dataGridView1.Rows.Count;
                int Selectedrow = 0;

                string strInvCustId = "";

                for (int i = 0; i < rowscount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {

                        // The first ticked row fixes the customer; a later row with a different
                        // IM_CustId stops the send before anything is opened.
                        if (strInvCustId == "")
                        {
                            strInvCustId = dataGridView1["IM_CustId", i].Value.ToString();
                        }
                        if (strInvCustId != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "",
                         MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return blnIsError;
                        }

                        ObjSMSVariable = new SmsVariable();
                        // Optional columns are copied only when the grid has them. The date, LR,
                        // amount and transport columns are required, and a missing or unparsable
                        // value ends in the catch block.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                            ObjSMSVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                            ObjSMSVariable.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();

                        ObjSMSVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        ObjSMSVariable.LrNo = dataGridView1["IM_LRNo", i].Value.ToString();
                        ObjSMSVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());
                        ObjSMSVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        ObjSMSVariable.TransportName = dataGridView1["IM_Transport", i].Value.ToString();

                        if (dataGridView1.Columns.Contains("CustName"))
                            ObjSMSVariable.CustName = dataGridView1["CustName", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("SuppName"))
                            ObjSMSVariable.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("AgentName"))
                            ObjSMSVariable.AgentName = dataGridView1["AgentName", i].Value.ToString();


                        // SMSDescription[0] is always used as a template, and SMSDescription[1]
                        // adds a second block when present. Each block is followed by a blank
                        // line.
                        MsgText = SMSDescription[0];
                        MssageString += sms.Create_Message_Invoice_Whatsapp(MsgText, Program.CmpName, ObjSMSVariable);
                        MssageString = MssageString + Environment.NewLine + Environment.NewLine;

                        if (SMSDescription.Length > 1)
                        {
                            MsgText = SMSDescription[1];
                            MssageString += sms.Create_Message_Invoice_Whatsapp(MsgText, Program.CmpName, ObjSMSVariable);

                            MssageString = MssageString + Environment.NewLine + Environment.NewLine;
                        }
                        Selectedrow++;
                    }

                }
                if (Selectedrow > 0)
                {
                    string MessageText1 = "";
                    string Title = "Invoice Bill";
                    // The title is itemType[0] wrapped in asterisks, which WhatsApp shows as bold.
                    Title = "*" + itemType[0] + "*";

                    MessageText1 = Title + Environment.NewLine + Environment.NewLine + MssageString;

                    // The footer setting defaults to "T". "F" adds no footer, "T" adds the company
                    // name in bold, and any other text is added as written, also in bold.
                    String WhatsappFooter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    WhatsappFooter = "*" + WhatsappFooter + "*";
                    if (WhatsappFooter != "*F*")
                    {
                        MessageText1 = MessageText1 + (WhatsappFooter == "*T*" ? "*" + Program.CmpName + "*" : WhatsappFooter);
                    }
                    // Line breaks become %0a, the URL encoding of a line feed, so the text keeps
                    // its lines when it is passed in the query string.
                    MessageText1 = MessageText1.Replace("\r\n", "%0a");
                    String whatsupUrl = "";

                    int CustCont = 0;
                    // Each of the three contact slots in objAcc.AccDetails opens its own chat when
                    // its check flag is 'T' and its mobile number is set.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        whatsupUrl = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + MessageText1;
                        System.Diagnostics.Process.Start(whatsupUrl);
                        CustCont = CustCont + 1;
                    }

                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        whatsupUrl = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + MessageText1;
                        System.Diagnostics.Process.Start(whatsupUrl);
                        CustCont = CustCont + 1;
                    }

                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        whatsupUrl = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + MessageText1;
                        System.Diagnostics.Process.Start(whatsupUrl);
                        CustCont = CustCont + 1;
                    }
                    // With no enabled contact, WhatsApp Web opens with the text only, and the
                    // recipient has to be picked by hand.
                    if (CustCont == 0)
                    {
                        whatsupUrl = "https://web.whatsapp.com/send/?app_absent=1&text=" + MessageText1;
                        System.Diagnostics.Process.Start(whatsupUrl);
                    }
                }
                else
                {
                    // With nothing ticked, the method shows a notice and returns true.
                    MessageBox.Show("Select any Record.... ", "Message",
               MessageBoxButtons.OK, MessageBoxIcon.Information); return true;
                }

                return blnIsError;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        private void cmbFilterByInvoices_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Hands the click straight to sendWhatsup.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            sendWhatsup();
        }
    }
}
