/*
 * Runs the invoice list form's GST actions on rows the user has ticked in the grid's first column:
 * toggling a row's GST-approved flag, generating, cancelling or printing e-invoices and e-way
 * bills, and composing a WhatsApp message. The generation methods read cmbPrintList's text to pick
 * a mode and walk every grid row. They collect the IM_Id of qualifying ticked, visible rows into a
 * comma-separated list. That list then goes either to Program.ObjInvoiceDL, followed by a grid
 * refill through FillGV, or to Print_EwayBill_Einvoice for a report. The email and WhatsApp
 * checkboxes are kept mutually exclusive and set the print button's caption, and
 * Print_EwayBill_Einvoice checks chkEmail to choose between mailing and showing the report.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so one value is shared by every instance of this form rather than held per
        /// window.
        /// </summary>
        private static bool dgFocusFlag = false;

        /// <summary>
        /// Toggles the GST-approved flag of the current row after a Yes/No prompt: a row holding
        /// "Y" is set to "N", and anything else is set to "Y". Errors are shown and written to the
        /// exception log instead of propagating.
        /// </summary>
        private void btnGSTApproved_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }

                // The last grid row is never acted on: when it is current, the handler returns
                // before reading IM_Id or asking anything.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    // The row index and its IM_Id are kept in intRow and GvId, which the prompt
                    // branches below read; GvId is cleared again only after the grid refresh
                    // completes without an exception.
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // A null or blank IM_GSTApproved counts as "N", so an unset row gets the approve
                // prompt; for example a value of "" leads to the "Y" update below.
                string strIsGSTApproved = "N";
                if (dataGridView1["IM_GSTApproved", intRow].Value!=null && dataGridView1["IM_GSTApproved", intRow].Value.ToString() != "")
                {
                    strIsGSTApproved = dataGridView1["IM_GSTApproved", intRow].Value.ToString();
                }
                if (strIsGSTApproved == "Y")
                {
                    const string strMessage = "Record is GST Approved..Are You sure want to disapproved this Record?";
                    switch (MessageBox.Show(strMessage, @"Confirmation Delete", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // The update runs only for a positive id; with GvId at 0 a Yes answer
                            // changes nothing but still reaches the refresh.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.Update_GSTApproved(GvId, "N");
                                LogMessage = "Record update Successfully.";
                                MessageBox.Show(LogMessage, @"Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }

                            break;

                        case DialogResult.No:
                            // A No answer is only logged; the grid is still refreshed below.
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    const string strMessage = "Are You sure this Record is GST Approved ?";
                    switch (MessageBox.Show(strMessage, @"Confirmation", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.Update_GSTApproved(GvId, "Y");
                                LogMessage = "Record update Successfully.";
                                MessageBox.Show(LogMessage, @"Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }

                            break;

                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }

                // Refreshes the grid whatever the user answered, so the shown flag matches the
                // stored one.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Collects the ticked, visible rows that suit the mode picked in cmbPrintList and performs
        /// that e-invoice action. Gen keeps rows with no IRN, while Cancel and Print keep rows that
        /// have one, and rows that don't qualify are unticked. Gen and Cancel pass the id list to
        /// the data layer and refill the grid; Print hands it to Print_EwayBill_Einvoice.
        /// </summary>
        public void Generate_EInvoice()
        {
            // Nothing runs until Program.oGlobal.GSTId holds a non-empty value; null and "" are
            // both rejected here.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int intRowCount = 0;
            string EwayPath = Program.oGlobal.EwayPath;
            int R = 0;
            string strRefIds = "";
            string strEwayBillNo = "";
            
            // Every row is scanned; the tick in column 0 is read with Convert.ToBoolean, so an
            // empty (null) cell counts as unticked.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                EwayPath = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    long Id = 0;
                    DataGridViewRow _CurrentRow = dataGridView1.Rows[i];

                    // Rows hidden in the grid are skipped even when ticked, so they never reach
                    // the id list.
                    if (_CurrentRow.Visible == true)
                    {
                        string strInvNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        // IM_EInvoiceIRN decides eligibility: an empty value means no e-invoice
                        // exists for the row yet.
                        strEwayBillNo = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                        string strJsonFileName = strInvNo + "_" + strEwayBillNo;
                        EwayPath = EwayPath + strJsonFileName + ".pdf";
                        if (this.cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            // Rows that already have an IRN are reported and unticked, one message
                            // per row, and the scan continues with the next row.
                            if (strEwayBillNo != "")
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                // Each id is appended with a trailing comma, so rows 12 and 15
                                // give "12,15,"; the last comma is removed after the loop.
                                strRefIds = strRefIds + Id.ToString() + ",";
                                intRowCount++;
                            }
                        }
                        else if (this.cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // Cancel stops at the first ticked row without an IRN: it warns,
                            // unticks that row and returns, so nothing is cancelled in that run
                            // even when other ticked rows qualify.
                            if (strEwayBillNo == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefIds = strRefIds + Id.ToString() + ",";
                                intRowCount++;
                            }
                        }                        
                        else if (this.cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // Print unticks rows without an IRN quietly rather than warning.
                            if (strEwayBillNo == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefIds = strRefIds + Id.ToString() + ",";
                                intRowCount++;
                            }
                        }

                         
                    }
                }

            }

            // After the scan the same mode text chooses the action; a text matching none of the
            // three modes does nothing.
            if (this.cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (strRefIds.Length > 0)
                {
                    // Drops the trailing comma, turning "12,15," into "12,15"; an empty list means
                    // no row qualified, which Gen reports to the user.
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // R is the data layer's result: the completion message shows only when R is above
                // 0, but the grid is refilled with the form's current ObjInvoiceFilter either way.
                R = Program.ObjInvoiceDL.Generate_EInvoice_Http(strRefIds);
                this.FillGV(this.ObjInvoiceFilter);
                if(R>0)
                {
                    MessageBox.Show("E-Invoice Generation Process Completed");
                }
            }
            else if (this.cmbPrintList.Text == "E-Invoice-Cancel")
            {
                // The confirmation is asked before the one-row check, so the user may confirm and
                // then be told to tick fewer rows.
                DialogResult Result = MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo,MessageBoxIcon.Question);
                if(Result ==DialogResult.Yes)
                {
                    // Cancellation takes exactly one invoice: two or more qualifying rows stop
                    // here, and zero rows is caught by the empty-list check below.
                    if (intRowCount > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        if (strRefIds.Length > 0)
                        {
                            strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The list holds a single id here, passed with the fixed type argument
                        // "I".
                        R = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(strRefIds, "I");
                        this.FillGV(this.ObjInvoiceFilter);
                        if (R > 0)
                        {
                            MessageBox.Show("E-Invoice Generation Process Completed");
                        }
                    }
                }
                else
                {
                    return;
                }
               
            }
            else if (this.cmbPrintList.Text == "E-Invoice-Print")
            {
                if (strRefIds.Length > 0)
                {
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                }
                else
                {
                    // Print returns quietly when no ticked row has an IRN.
                    return;
                }
                // This method always passes "0" as the second argument.
                Print_EwayBill_Einvoice(strRefIds,"0");
            }
            
        }

        /// <summary>
        /// Follows the same row-collecting pattern as Generate_EInvoice, but keys on IM_EwayBillNo
        /// and the E-WayBill entries of cmbPrintList. It adds a GeneratePDF mode that opens PDFs
        /// already on disk and asks the data layer to produce the missing ones. The two print modes
        /// share one branch and differ only in the report file that Print_EwayBill_Einvoice picks.
        /// </summary>
        public void Generate_EwayBill()
        {
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int intRowCount = 0;
            string EwayPath = Program.oGlobal.EwayPath;
            int R = 0;
            string strRefIds = "";
            string strEwayBillNo = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // EwayPath is reset to the configured folder for each row, so one row's file name
                // is not appended onto the previous row's path.
                EwayPath = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    long Id = 0;
                    DataGridViewRow _CurrentRow = dataGridView1.Rows[i];

                    if (_CurrentRow.Visible == true)
                    {
                        // The invoice number here comes from IM_StrInvno, not from IM_InvoiceNo.
                        string strInvNo = dataGridView1["IM_StrInvno", i].Value.ToString();
                        strEwayBillNo = dataGridView1["IM_EwayBillNo", i].Value.ToString();
                        string strJsonFileName = strInvNo + "_" + strEwayBillNo;
                        // This is plain concatenation with no separator added: with EwayPath P,
                        // invoice INV12 and e-way number 456 the file is P + "INV12_456.pdf", so
                        // the configured path must end with its own separator.
                        EwayPath = EwayPath + strJsonFileName + ".pdf";
                        if (this.cmbPrintList.Text == "E-WayBill-Gen")
                        {
                            if (strEwayBillNo != "")
                            {
                                MessageBox.Show("E-WayBill already Generate for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefIds = strRefIds + Id.ToString() + ",";
                                intRowCount++;
                            }
                        }
                        else if (this.cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            // As with e-invoice cancel, the first ticked row without a number
                            // unticks itself and ends the whole run.
                            if (strEwayBillNo == "")
                            {
                                MessageBox.Show("E-WayBill not Generated for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefIds = strRefIds + Id.ToString() + ",";
                                intRowCount++;
                            }
                        }
                        else if (this.cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {
                            // An existing PDF is opened with its default program through
                            // Process.Start and its row is not added to the list, so only rows
                            // lacking a file are sent for PDF generation.
                            if (File.Exists(EwayPath))
                            {
                                System.Diagnostics.Process.Start(EwayPath);
                            }
                            else
                            {
                                // A row with neither a file nor an e-way number has nothing to
                                // generate from, so it is reported and unticked.
                                if (strEwayBillNo == "")
                                {
                                    MessageBox.Show("E-WayBill not Generate for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strRefIds = strRefIds + Id.ToString() + ",";
                                    intRowCount++;
                                }
                            }
                        }
                        else if (this.cmbPrintList.Text == "E-WayBill-Print" || this.cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            // Both print modes accept the same rows; rows without an e-way number
                            // are unticked quietly.
                            if (strEwayBillNo == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefIds = strRefIds + Id.ToString() + ",";
                                intRowCount++;
                            }
                        }
                    }

                }

            }

            if (this.cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (strRefIds.Length > 0)
                {
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                R = Program.ObjInvoiceDL.Generate_EwayBill_Http(strRefIds);
                this.FillGV(this.ObjInvoiceFilter);
                if (R > 0)
                {
                    MessageBox.Show("Done");
                }
            }
            else if (this.cmbPrintList.Text == "E-WayBill-Cancel")
            {
                // Cancellation is limited to one row, and unlike e-invoice cancel no confirmation
                // is asked first.
                if (intRowCount > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    if (strRefIds.Length > 0)
                    {
                        strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // strEwayBillNo still holds the number read from the last ticked visible row
                    // of the scan; under the one-row rule above, that is the row whose id is being
                    // cancelled.
                    R = Program.ObjInvoiceDL.Cancel_EwayBill_Http(strRefIds, strEwayBillNo);
                    this.FillGV(this.ObjInvoiceFilter);
                    if (R > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }
            }
            else if (this.cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                if (strRefIds.Length > 0)
                {
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                }
                else
                {
                    return;
                }
                // No result is read from this call; the grid refill follows regardless, so rows
                // updated by the data layer show their new values.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(strRefIds);
                this.FillGV(this.ObjInvoiceFilter);

            }
            else if (this.cmbPrintList.Text == "E-WayBill-Print" || this.cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (strRefIds.Length > 0)
                {
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                }
                else
                {
                    return;
                }
                // The choice between the normal and ship-to report layouts is made inside
                // Print_EwayBill_Einvoice from the same combo text.
                Print_EwayBill_Einvoice(strRefIds, "0");
            }
        }

        /// <summary>
        /// Opens a report viewer for the comma-separated ids and picks the report file from
        /// cmbPrintList. Ship-to and e-invoice print each have their own file, and any other text
        /// falls back to rptEwaybill.rpt. With chkEmail ticked the report is loaded for mailing to
        /// MailId instead of being shown. Errors are shown and logged, not thrown.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            
              try
            {
                string R_name = "rptEwaybill.rpt";
                if(cmbPrintList.Text== "E-WayBill(ShipTo)-Print")
                {
                    R_name = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    R_name = "rptEInvoicebill.rpt";
                }
                rptViewer fClose = new rptViewer();
                List<AmisysItem> ParameterItems = new List<AmisysItem>();

                fClose.ReportName = R_name;
                fClose.ReportPath = Program.oGlobal.RptPath;
                // Place has the form "city,state-pincode"; for example city A, state B and pin
                // 123456 give "A,B-123456".
                string Place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;


                // The id list goes in as the report parameter strIds1 exactly as the callers built
                // it, for example "12,15".
                ParameterItems.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));

                ParameterItems.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                // GSTName takes the firm name from FormName rather than a separate GST name.
                ParameterItems.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                ParameterItems.Add(new AmisysItem("Place", 0, Place, 0));

                fClose.ParameterList = ParameterItems;

                // Mail mode calls Load_Function instead of Show, after setting blnmail and
                // ToEmail; ParameterList is already assigned by that point.
                if (chkEmail.Checked == true)
                {
                    fClose.blnmail = true;
                    fClose.ToEmail = MailId;
                    fClose.Load_Function();
                }
                else
                {
                    fClose.Show();
                }


            }
            catch (Exception withException1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + withException1.Message + " Source : " + withException1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
           
        }
        /// <summary>
        /// Builds one WhatsApp message from every ticked row of a single customer and opens it for
        /// each enabled contact number of objAcc. Each row adds a block from SMSDescription[0] and,
        /// when present, one from SMSDescription[1], and itemType[0] becomes the header. It returns
        /// true when nothing was ticked or an exception was caught, and false after opening the
        /// message or when customers are mixed.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType,string strFlag)
        {
            try
            {
                // gets body of SMS
                string Description = "";
                string strFullDescription="";
                bool blnSend = false;
                // Unlike the e-invoice scans, hidden rows are not skipped here: any ticked row
                // counts.
                int rows = dataGridView1.Rows.Count;
                int CountSelected = 0;
                string CustId = "";
                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {                        
                        // The first ticked row fixes the customer; any later ticked row with a
                        // different IM_CustId aborts before anything is opened.
                        if (CustId == "")
                        {
                            CustId = dataGridView1["IM_CustId", i].Value.ToString();
                        }
                        if (CustId != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return blnSend;
                        }
                        SmsVariable DetSms = new SmsVariable();
                        // Optional columns are read only when the grid has them, so grids without
                        // the invoice number, reference or party name columns still work.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo")==true)
                        {
                            DetSms.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo") ==true)
                        {
                            DetSms.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        }
                        // The invoice date is parsed directly; a blank LR date or amount is left
                        // at its default value.
                        DetSms.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        DetSms.LrNo = Convert.ToString(dataGridView1["IM_LRNo", i].Value);
                        string strLrDate = Convert.ToString(dataGridView1["IM_LRDate", i].Value).Trim();
                        if (strLrDate != "")
                        {
                            DetSms.LrDate = Convert.ToDateTime(strLrDate);
                        }
                        string strBillAmt = Convert.ToString(dataGridView1["IM_BillAmt", i].Value).Trim();
                        if (strBillAmt != "")
                        {
                            DetSms.Amount = Convert.ToDouble(strBillAmt);
                        }
                        // IM_Transport, IM_Date, IM_LRNo and IM_CustId are read without a column
                        // check, so the grid must contain them.
                        DetSms.TransportName = dataGridView1["IM_Transport", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName") == true)
                        {
                            DetSms.CustName = dataGridView1["CustName", i].Value.ToString();
                        }
                        
                        if (dataGridView1.Columns.Contains("SuppName") == true)
                        {
                            DetSms.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        }
                        
                        if (dataGridView1.Columns.Contains("AgentName") == true)
                        {
                            DetSms.AgentName = dataGridView1["AgentName", i].Value.ToString();
                        }

                        // Every row uses the first template, and a second template adds another
                        // block for the same row; for example two ticked rows and two templates
                        // yield four blocks, each followed by a blank line.
                        Description = SMSDescription[0];
                        strFullDescription = strFullDescription + Weldano.sms.Create_Message_Invoice_Whatsapp(Description, Program.CmpName, DetSms);
                        strFullDescription += System.Environment.NewLine + System.Environment.NewLine;

                        if (SMSDescription.Length > 1)
                        {
                            Description = SMSDescription[1];
                            strFullDescription = strFullDescription + Weldano.sms.Create_Message_Invoice_Whatsapp(Description, Program.CmpName, DetSms);
                            strFullDescription += System.Environment.NewLine + System.Environment.NewLine;
                        }
                        CountSelected++;
                    }
                }
                if (CountSelected > 0)
                {
                    string strInvoiceDescription = "";

                    // add a form type
                    string strFormType = "*" + itemType[0] + "*";
                    // The header appears once, ahead of all row blocks.
                    strInvoiceDescription = strFormType + System.Environment.NewLine+System.Environment.NewLine + strFullDescription;
                    
                    // The footer setting comes from the company INI under SMS/amicompanyfooter
                    // with default "T". A value of "F" adds no footer, "T" adds the company name
                    // in asterisks, and any other text is added as given, so "Thanks" becomes
                    // "*Thanks*".
                    string MessageFooter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    MessageFooter = "*" + MessageFooter + "*";
                    
                    if (MessageFooter != "*F*")
                    {
                        strInvoiceDescription = strInvoiceDescription + (MessageFooter == "*T*" ? "*" + Program.CmpName + "*" : MessageFooter);
                    }

                    // Line breaks become %0A and the other reserved characters are percent-encoded
                    // too, so they live through being passed in the URL text parameter.
                    strInvoiceDescription = Uri.EscapeDataString(strInvoiceDescription.Replace("\r\n", "\n"));

                    string SendToWhatsapp = "";
                    int RowCount = 0;

                    // Each of up to three contacts is used when its check flag is 'T' and its
                    // mobile is not empty. Every match launches its own request, with 91 placed
                    // before the stored number.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        SendToWhatsapp = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + strInvoiceDescription;
                        System.Diagnostics.Process.Start(SendToWhatsapp);
                        RowCount++;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        SendToWhatsapp = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + strInvoiceDescription;
                        System.Diagnostics.Process.Start(SendToWhatsapp);
                        RowCount++;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        SendToWhatsapp = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + strInvoiceDescription;
                        System.Diagnostics.Process.Start(SendToWhatsapp);
                        RowCount++;
                    }
                    // With no usable contact the message still opens, but without a phone
                    // parameter.
                    if (RowCount == 0)
                    {
                        SendToWhatsapp = "https://web.whatsapp.com/send/?app_absent=1&text=" + strInvoiceDescription;
                        System.Diagnostics.Process.Start(SendToWhatsapp);
                    }
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Nothing ticked returns true, the same value as the error path.
                    return true;
                }


                return blnSend;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Returns false with a warning when email mode is on but the sender address or password is
        /// empty. When chkEmail is unticked it returns true without checking anything, and a caught
        /// exception is logged and also yields true.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {
                if (chkEmail.Checked == true)
                {
                    string strBlankSetting = "";
                    strBlankSetting = "Please configure email" + System.Environment.NewLine;
                    strBlankSetting = strBlankSetting + " Menu : Setting -> SMS and E-Mail Setting ";
                    // Both settings share one message and the address is checked first, so only
                    // one warning shows even when both are blank.
                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(strBlankSetting, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(strBlankSetting, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// facillitates the check box with Email
        /// </summary>      
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking chkWhatsapp here fires its own handler, which may set the caption to
            // "&Print"; the caption is set to "E-Mail" afterwards so it wins. Validate_Mail only
            // warns here, and the box stays ticked even when settings are missing.
            if (chkEmail.Checked == true)
            {
                chkWhatsapp.Checked = false;
                Validate_Mail();
                btnPrintNew.Text = "E-Mail";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }
        /// <summary>
        /// Mirrors the email handler: ticking WhatsApp unticks email, and unticking either box
        /// restores the "&amp;Print" caption.
        /// </summary>
        private void chkWhatsapp_CheckedChanged(object sender, EventArgs e)
        {
            if (chkWhatsapp.Checked == true)
            {
                chkEmail.Checked = false;
                btnPrintNew.Text = "&Whatsapp";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }
    }
}
