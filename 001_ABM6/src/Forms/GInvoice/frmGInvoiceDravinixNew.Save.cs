/*
 * Saves the sales invoice shown on the form, offers an SMS and a printout afterwards, and keeps
 * the item grid's GST figures current as rows are edited, deleted or renumbered. btnSave_Click
 * validates the date licence, invoice number, item count and amounts, fills ObjInvoice through
 * Set_DataObject, and passes it to Program.ObjInvoiceDL.Save. Company INI settings then decide
 * whether it asks about an SMS and whether it prints through Print_DelivaryChallan_Double or
 * Print_Invoice1. Grid rows whose column 10 holds "I" are item rows, and Calculate,
 * Fill_Controls_From_GridView, row deletion and Fill_SequenceNo act only on those rows. The shared
 * blnGridChanged flag gates dataGridView1_CellValueChanged, so code that writes many cells clears
 * it first, and Flag set to "E" by a grid double-click blocks row deletion while an edit is
 * pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Weldano;
using ABM_6.Reports.Master;
using IxveRix.Defination;
using Order = IxveRix.Defination.Order;
using LorraTor;
using ABM6_Account.Defination;
using ABM6_Invoice.Defination;
using Invoice = ABM6_Invoice.Defination.Invoice;
using ClassLibrary1;

using System.Resources;
using ABM6_Item.Defination;
using ABM_6.Forms.Invoice;
using ABM_6.Forms.Voucher;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDravinixNew : Form
    {
        #region Button Click

        /// <summary>
        /// Runs the whole save: validation, insert or update chosen by SaveFlag, grid reset,
        /// optional SMS, and optional printing. Any exception from the steps inside, including a
        /// non-numeric invoice number or an error in the print methods it calls, ends in the catch
        /// below.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // lngId holds the value returned by Save. strSave starts as "T" and is set to "F"
                // when the insert or update fails, which later skips the print prompt.
                long lngId = 0; string strSave = "T";
                string strdocumentdateLicense = "";
                // The validator returns false when the chosen document date is not allowed and
                // puts the reason into strdocumentdateLicense, which is shown as the warning text.
                if (MyString.Validate_Date_License(dtpDate.Value, ref strdocumentdateLicense) == false)
                {
                    MessageBox.Show(strdocumentdateLicense, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> ObjList = new List<ABM6_Invoice.Defination.Invoice>();

                // A blank or non-numeric invoice number throws here, and the outer catch reports
                // it, so nothing is saved.
                Int32 intBillNo = int.Parse(txtInvNo.Text.ToString());
                // The number is checked together with the prefix, the suffix and GvId before any
                // object is built. A hit stops the save and returns focus to the number box.
                bool blnInvoiceExist = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()),10,GvId);

                if (blnInvoiceExist)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // The checks below all read ObjInvoice, so this call has to come before them.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // A zero bill amount is allowed only when the user confirms. Answering No returns
                // without saving.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dlgRes = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dlgRes == DialogResult.Yes)
                    { }
                    else
                        return;
                }
                // The received amount may not be larger than the bill. For example, a bill of 500
                // with 600 received is refused, while 500 received against 500 passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only "New" and "Edit" lead to a save. With any other SaveFlag both branches are
                // skipped, lngId stays 0, and the method goes straight on to the SMS and print
                // steps.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // An empty WhereCondition goes with the "New" flag. The Edit branch fills it
                    // with the record key instead.
                    lngId = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // A return value of 9 is treated as a duplicate bill number found during the
                    // save, separate from the duplicate check made earlier.
                    if (lngId == 9)
                    {
                        string msg = "Bill No " + intBillNo.ToString() + "   Already Exists " + Environment.NewLine;
                        msg = msg + " Do you want to incerement bill no from " + intBillNo.ToString() + " to " + ((int)(intBillNo + 1)).ToString() + " ???";
                        DialogResult dlgRes = MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (dlgRes)
                        {
                            case DialogResult.No:
                                {
                                    txtInvNo.Focus();
                                    return;
                                }
                            case DialogResult.Yes:
                                {
                                    // The number is moved up by one, so bill 125 becomes 126, and
                                    // the handler runs again from the start. The duplicate and
                                    // amount checks are therefore repeated for the new number. The
                                    // outer call returns right after the inner one finishes.
                                    txtInvNo.Text = ((int)(intBillNo + 1)).ToString();
                                    btnSave_Click(sender, e);
                                    return;
                                }
                        }
                    }
                    // Any positive id other than 9 counts as a saved record.
                    if (lngId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();

                        // Close does not end this method. The grid reset, SMS and print steps
                        // below still run after a direct-mode close.
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strSave = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }

                    // GvId is set to the id of the record being edited, so a later duplicate check
                    // treats this record as its own.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The update is limited to the one invoice row through its IM_Id key.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    lngId = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // In edit mode a duplicate bill number is only reported. Unlike the New
                    // branch, no increment is offered.
                    if (lngId == 9)
                    {
                        string msg = "Bill No " + intBillNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(msg);
                        txtInvNo.Focus();
                        return;
                    }

                    // Here only a result above 1 counts as updated. A return of 0 or 1 goes to the
                    // not-updated branch and sets strSave to "F".
                    if (lngId > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strSave = "F";
                    }
                }

                // The flag is cleared before the grid is emptied and rebuilt, so
                // dataGridView1_CellValueChanged skips its recalculation during the rebuild. This
                // method does not set it back to true.
                blnGridChanged = false;
                // The grid is rebuilt only after a successful save. On failure the entered rows
                // stay on screen so they can be corrected.
                if (lngId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                alstcustomerNew.Focus();

                // BillNo carries the value Save returned, not intBillNo typed in the number box.
                long BillNo = lngId;
                // SMS prompting is off unless SMSFlag is "T" in the SalesInvoiceNew section.
                string strSendSMS = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SMSFlag", "F");
                if (strSendSMS == "T")
                {
                    DialogResult dlgRes = MessageBox.Show("You Want Send Message  ???", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (dlgRes)
                    {
                        case DialogResult.No:
                            {
                                // Answering No ends the handler here, so the print prompt below is
                                // not reached.
                                return;
                            }
                        case DialogResult.Yes:
                            {
                                SMS_AfterSave(BillNo);
                                break;
                            }
                    }
                }
                // The same PrintFlag key is read twice with different defaults. The first value
                // picks challan or invoice printing; the second, stored in strSave, decides
                // whether to ask about printing at all. "F", or a failed save, suppresses the prompt.
                string strPrintflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                strSave = strSave == "F" ? "F" : INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (strSave != "F")
                {
                    DialogResult dlgRes = MessageBox.Show("Do You want to Print Invoice ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dlgRes == DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }

                        alstcustomerNew.Focus();
                        return;
                    }
                    else
                    {
                        // Only the exact value "Challan" selects the challan report. Any other
                        // PrintFlag value, including the "InvoiceD" default, prints through
                        // Print_Invoice1.
                        if (strPrintflag == "Challan")
                        {
                            Print_DelivaryChallan_Double(lngId.ToString(), strPrintflag);
                        }
                        else
                        {
                            Print_Invoice1(lngId.ToString());
                        }
                    }
                }
                else
                {
                    alstcustomerNew.Focus();
                }
                // After a failed save, focus goes back to the customer list so the user can
                // correct the entry.
                if (strSave == "F")
                {
                    alstcustomerNew.Focus();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message names the form and the method and includes the exception source. It
                // is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Lets the user pick invoice types in a modal selector, then opens one or two report
        /// viewers for the saved ids with the company and GST details as parameters. StrRefIds is
        /// passed as strIds1, and the selector's Ids value is passed as strIds2.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            int VehicleLastCount = dataGridView1.Rows.Count - 1;
            // The DefaultrReport key is read exactly as spelled, with "Invoice" as its default.
            string strDefaultInvoice = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");

            String strShowAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

            Forms.Invoice.frmInvoiceMultiTypeNew frmInvMulti1 = new Forms.Invoice.frmInvoiceMultiTypeNew();
            frmInvMulti1.SectionName = "DBSalesGInvoiceList";
            // For the default "Invoice" the selector gets flag "0". Otherwise it gets the last
            // character of the setting, so "Invoice2" becomes "2".
            if (strDefaultInvoice == "Invoice")
            {
                frmInvMulti1.InvoiceFlag = "0";
            }
            else
            {
                frmInvMulti1.InvoiceFlag = strDefaultInvoice.Substring(strDefaultInvoice.Length - 1);
            }
            // ShowDialog blocks until the selector closes. The item, Ids and ReportNameInvoice
            // values are read only after that.
            frmInvMulti1.ShowDialog();
            string[] strItem = frmInvMulti1.item;
            string strId1 = frmInvMulti1.Ids;
            String[] StrReportName = frmInvMulti1.ReportNameInvoice;
            // When nothing was chosen in the selector, no report is opened.
            if (strItem.Length == 0)
            {
            }
            else
            {
                int flag = strItem.Length;
                string strflagph = "N";
                // HeaderVisible is "Y" when the with-address box is ticked and "N" otherwise.
                if (ChkWithAddress.Checked == true)
                {
                    strflagph = "Y";
                }
                else
                {
                    strflagph = "N";
                }
                rptViewer frmViewer = new rptViewer();
                // The first chosen report name plus ".rpt" is the viewer's report. StrReport takes
                // the second name when there is one, so the two can be compared.
                frmViewer.ReportName = StrReportName[0].ToString() + ".rpt";
                string StrReport = StrReportName[0].ToString() + ".rpt"; ;
                if (StrReportName.Length > 1)
                {
                    StrReport = StrReportName[1].ToString() + ".rpt";
                }
                // One viewer is opened when only one report was chosen or both names match.
                // Different names open two viewers, each with its own parameter list.
                if (StrReport == frmViewer.ReportName)
                {
                    frmViewer.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        // An unticked preview box sets DirectPrint to "T". Both branches repeat
                        // this for each viewer.
                        frmViewer.DirectPrint = "T";
                    }
                    // DMFactor comes from MaxCounter1 in the DBSalesGInvoiceList section and
                    // defaults to "20".
                    String strMaxcounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, strflagph, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, strId1, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, strMaxcounter, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    // State and StateCode are fixed literals in every parameter list here, not
                    // values read from settings.
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    
                    frmViewer.ParameterList = ParameterList;
                    frmViewer.Show();
                }
                else
                {
                    frmViewer.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        frmViewer.DirectPrint = "T";
                    }
                    String strMaxcounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, strflagph, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, strId1, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, strMaxcounter, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));

                    ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    frmViewer.ParameterList = ParameterList;
                    frmViewer.Show();

                    // A new viewer instance is created for the second report, so the first one
                    // stays open with its own parameters.
                    frmViewer = new rptViewer();
                    frmViewer.ReportName = StrReportName[1].ToString() + ".rpt";
                    frmViewer.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        frmViewer.DirectPrint = "T";
                    }
                    strMaxcounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, strflagph, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, strId1, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, strMaxcounter, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    frmViewer.ParameterList = ParameterList;
                    frmViewer.Show();
                }
            }
        }
        /// <summary>
        /// Opens one report viewer for the given ids. Flag picks the report file and the header
        /// text. From btnSave_Click it is always called with "Challan".
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {
            #region Bind Challan
            string strflagph = "N";
            if (ChkWithAddress.Checked == true)
            {
                strflagph = "Y";
            }
            else
            {
                strflagph = "N";
            }

            string strHeader = "D E L I V E R Y  C H A L L A N";
            rptViewer frmViewer = new rptViewer();
            frmViewer.ReportName = "rptDeliveryChallanReport.Rpt";
            // "Challan" and "Transport" keep the delivery-challan header. "Challan-Double" also
            // switches to the double report. Any other flag keeps the default report but uses the
            // packing-slip header.
            if (Flag == "Challan" || Flag == "Transport")
            {
                strHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double")
            {
                frmViewer.ReportName = "DeliveryChallanReportDouble.Rpt";
                strHeader = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                strHeader = "P A C K I N G   S L I P";
            }
            frmViewer.ReportPath = Program.oGlobal.RptPath;
            // "Transport" replaces the report file after the header choice, so it prints the
            // transport copy with the delivery-challan header.
            if (Flag == "Transport")
            {
                frmViewer.ReportName = "rptTransportCopy.Rpt";
            }
            if (!chkPrintPreview.Checked)
            {
                frmViewer.DirectPrint = "T";
            }

            // DMFactor here comes from the ChallanList section, not the invoice section, and also
            // defaults to "20".
            string strMaxcounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> ParameterList = new List<AmisysItem>();
            ParameterList.Add(new AmisysItem("HeaderVisible", 0, strflagph, 0));
            ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            ParameterList.Add(new AmisysItem("DMFactor", 0, strMaxcounter, 0));
            ParameterList.Add(new AmisysItem("Header", 0, strHeader, 0));

            // Only strIds1 is passed. Unlike the invoice reports, no GST, state or second-id
            // parameters are set.
            ParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));

            frmViewer.ParameterList = ParameterList;
            frmViewer.Show();
            #endregion
        }
        /// <summary>
        /// Closes the form, first asking for confirmation unless the setting below turns the prompt
        /// off.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // CloseWindowProbing defaults to "T", so the confirmation is shown unless the
                // setting is something other than "T".
                String StrCloseWindow = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T");
                if (StrCloseWindow == "T")
                {
                    DialogResult dlgRes = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // Here Yes proceeds to close and No keeps the form open.
                    if (dlgRes == DialogResult.Yes)
                    { }
                    else
                        return;
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion

        #region Textchanged
        /// <summary>
        /// Refreshes the displayed invoice number each time the numeric part changes.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvNo = 0;
                // An empty box is looked up as number 0. Non-numeric text throws, and the catch
                // shows the error.
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }
                // The text returned by the data layer is placed in txtInvoiceNo without further
                // checks.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion

        #region Gridview methods
        /// <summary>
        /// Copies the current grid row back into the item entry controls and puts the form into
        /// edit mode by setting Flag to "E". Rows without "I" in column 10 are ignored.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;
                // Column 10 must be non-empty and "I". A blank or other value leaves the controls
                // and Flag unchanged.
                if (dataGridView1[10, oRow.Index].Value != null && dataGridView1[10, oRow.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, oRow.Index].Value.ToString() == "I")
                    {
                        // IntRow records which grid row is being edited, and GrpId records its
                        // group id from column 2.
                        IntRow = oRow.Index;
                        GrpId = int.Parse(dataGridView1[2, oRow.Index].Value.ToString());
                        String StrGroup = dataGridView1[3, oRow.Index].Value.ToString();
                        cmbGroup.Text = StrGroup.ToString();
                        // The item list gets both group name and group id before the item's text
                        // and id are set from columns 5 and 4.
                        alstItem.SelGroup = StrGroup.ToString();
                        alstItem.SelGroupId = GrpId;
                        int ItemId = int.Parse(dataGridView1[4, oRow.Index].Value.ToString());
                        string StrItem = dataGridView1[5, oRow.Index].Value.ToString(); 
                        alstItem.SelText = StrItem.ToString();
                        alstItem.SelId = ItemId;
                        txtDesign.Text = dataGridView1[7, oRow.Index].Value.ToString();
                        // Columns 3, 5, 7, 21, 23, 28, 29, 31 and 34 are read without a null check
                        // and must hold values. A null raises an exception that the catch reports.
                        txtItemRemarks.Text = dataGridView1[21, oRow.Index].Value.ToString();

                        txtTrnasBaleNo.Text = dataGridView1[23, oRow.Index].Value.ToString();
                        txtPcs.Text = dataGridView1[28, oRow.Index].Value.ToString();
                        txtMtrs.Text = dataGridView1[29, oRow.Index].Value.ToString();
                        // Column 31 holds the unit code. "P" selects PCS, and any other value
                        // selects MTRS.
                        if (dataGridView1[31, oRow.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }
                        txtRate.Text = dataGridView1[34, oRow.Index].Value.ToString();
                        // Columns 12 and 11 fill the HSN list's id and text. Each is copied only
                        // when non-empty, so an empty cell leaves the earlier HSN selection in
                        // place.
                        if (dataGridView1[12, oRow.Index].Value != null && dataGridView1[12, oRow.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelId = long.Parse(dataGridView1[12, oRow.Index].Value.ToString());
                        }

                        if (dataGridView1[11, oRow.Index].Value != null && dataGridView1[11, oRow.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, oRow.Index].Value.ToString();
                        }

                        // The discount percentage and the CGST, SGST and IGST percentages come
                        // from columns 40, 46, 48 and 50, and each is copied only when present.
                        if (dataGridView1[40, oRow.Index].Value != null && dataGridView1[40, oRow.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, oRow.Index].Value.ToString();
                        }

                        if (dataGridView1[46, oRow.Index].Value != null && dataGridView1[46, oRow.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, oRow.Index].Value.ToString();
                        }

                        if (dataGridView1[48, oRow.Index].Value != null && dataGridView1[48, oRow.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, oRow.Index].Value.ToString();
                        }

                        if (dataGridView1[50, oRow.Index].Value != null && dataGridView1[50, oRow.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, oRow.Index].Value.ToString();
                        }

                        // Flag "E" makes dataGridView1_UserDeletingRow refuse deletions until the
                        // edited item is added back.
                        Flag = "E";
                    }
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// A double-click starts editing the current row. btnAdd is relabelled "Edit" before the
        /// controls are filled.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recomputes one item row from its GST-inclusive price in column 13 and its CGST, SGST and
        /// IGST percentages. It writes the exclusive rate, each tax amount, the total tax and the
        /// net amount back into the row. Rows whose column 10 is not "I" are left untouched.
        /// </summary>
        public void Calculate(Int32 rowindex)
        {
            try
            {
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    // Keeps the flag false while this method writes cells, so
                    // dataGridView1_CellValueChanged does not rerun the whole-grid GST calculation
                    // on every write. The flag is set back to true when the row finishes, or when
                    // an exception is caught below.
                    blnGridChanged = false;
                    // D1 is the quantity. If column 28 is empty it stays 0, which makes the
                    // taxable value and every tax amount 0.
                    double D1 = 0, Val1 = 0, GST1 = 0, GST2 = 0, GST3 = 0, GstPer1 = 0, GstPer2 = 0, GstPer3 = 0, NetAmount = 0;

                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {

                        // Column 28 holds the quantity. If it reads 0, the cell is rewritten to
                        // "1", and D1 is set to 1 as well.
                        D1 = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        if (D1 == 0)
                        {
                            D1 = 1;
                            dataGridView1[28, rowindex].Value = "1";
                        }
                    }
                    double ItemPrice = 0, gstper1 = 0, gstper2 = 0, gstper3 = 0, persenper = 0, sgstperper = 0, igstperper = 0, ExcAmount = 0;
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        // Column 13 is treated as a price that includes all three taxes. An empty
                        // cell gives a price of 0.
                        ItemPrice = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        gstper1 = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        gstper2 = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        gstper3 = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }


                    persenper = gstper1 / 100;
                    sgstperper = gstper2 / 100;
                    igstperper = gstper3 / 100;


                    // total is one plus the combined tax rate. For example, 9% CGST, 9% SGST and
                    // 0% IGST give 1.18.
                    double total = persenper + sgstperper + igstperper + 1;

                    // Removing the tax from the inclusive price: a price of 118 divided by 1.18
                    // gives an exclusive rate of 100, which is stored in column 34 rounded to two
                    // places.
                    ExcAmount = ItemPrice / total;

                    dataGridView1[34, rowindex].Value = Math.Round(ExcAmount, 2, MidpointRounding.AwayFromZero).ToString();


                    // The taxable value is quantity times exclusive rate, rounded half away from
                    // zero. For example, 2 × 100 = 200.
                    Val1 = Math.Round((D1 * ExcAmount), 2, MidpointRounding.AwayFromZero);

                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        GstPer1 = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    // Each tax is computed from the rounded taxable value and rounded to two
                    // places. With 200 at 9%, CGST is 18 in column 47, SGST is 18 in column 49,
                    // and IGST at 0% is 0 in column 51.
                    GST1 = (Val1 * GstPer1) / 100;
                    GST1 = Math.Round(GST1, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[47, rowindex].Value = GST1.ToString();
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        GstPer2 = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    GST2 = (Val1 * GstPer2) / 100;
                    GST2 = Math.Round(GST2, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[49, rowindex].Value = GST2.ToString();

                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        GstPer3 = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    GST3 = (Val1 * GstPer3) / 100;
                    GST3 = Math.Round(GST3, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[51, rowindex].Value = GST3.ToString();

                    // The total tax in column 52 is the sum of the rounded taxes, 36 in the
                    // example. The net amount in column 55 is taxable value plus tax, 236.
                    double BaleTotalGst = GST1 + GST2 + GST3;
                    BaleTotalGst = Math.Round(BaleTotalGst, 2, MidpointRounding.AwayFromZero);
                    NetAmount = Val1 + BaleTotalGst;
                    NetAmount = Math.Round(NetAmount, 2, MidpointRounding.AwayFromZero);

                    dataGridView1[52, rowindex].Value = BaleTotalGst.ToString();

                    dataGridView1[55, rowindex].Value = NetAmount.ToString();

                    // The flag is set back to true only after every cell of the row has been
                    // written.
                    blnGridChanged = true;
                }
            }
            catch (Exception ex)
            {
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// While blnGridChanged is true, any cell change recalculates GST for the whole grid and
        /// then refreshes the quantity and total text boxes.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The bale count is handed to the grid helper before the calculation. An empty
                    // box leaves the earlier BaleNo value in place, and a non-numeric one throws
                    // into the catch.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    // The grid is passed by ref to the shared helper, which recalculates every
                    // row.
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    Int32 rowcount = dataGridView1.Rows.Count;
                    // The last grid row's quantity (column 28) and net amount (column 55) are
                    // shown in txtP and txtTotal. A null in either cell throws into the catch.
                    txtP.Text = dataGridView1[28, rowcount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, rowcount - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets the user delete only item rows, and only when no edit is pending. A permitted
        /// delete is confirmed and followed by a full GST recalculation.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Cancelling the event and making the row visible again keeps it in the grid while
                // Flag is "E".
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Int32 index = e.Row.Index;
                string ss = "";
                // The row checked here is the row being deleted, e.Row.
                if (dataGridView1[10, index].Value.ToString() == "I")
                {
                    ss = "T";
                }
                if (ss == "T")
                {
                    Program.oGlobal.objLog.WriteLog( " Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The confirmation and the cancel on No happen inside this call. The
                    // recalculation below runs whatever the answer was.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // This event is raised before the row leaves the grid, so this recalculation still
                // includes the row being deleted.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks the user to confirm the deletion. No cancels the delete event and shows the row
        /// again. Yes recalculates GST when blnGridChanged is true.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                DialogResult dlgRes = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlgRes)
                {
                    case DialogResult.Yes:
                        {

                            // With blnGridChanged false, as it is after a save or during
                            // Calculate, the grid is not recalculated here.
                            if (blnGridChanged == true)
                            {
                                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);

                            }
                            break;
                        }
                    case DialogResult.No:
                        {
                            // Cancelling the event stops the grid from removing the row, and the
                            // row is made visible again.
                            e.Cancel = true;

                            if (e.Cancel)
                            {
                                e.Row.Visible = true;
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes a sequence number into column 0 of each item row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {


                long RowsCount = dataGridView1.Rows.Count;
                for (Int32 i = 0; i < RowsCount; i++)
                {
                    // The number written is the row's grid index, not a running count of item
                    // rows. With items in rows 0, 1 and 3 and another row type in row 2, the
                    // numbers are 0, 1 and 3. Column 10 must be non-null on every row, or the loop
                    // stops in the catch.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }

}
