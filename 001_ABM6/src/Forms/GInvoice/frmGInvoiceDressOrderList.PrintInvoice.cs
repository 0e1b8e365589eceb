/*
 * Prints, mails or sends as PDF the sales invoices, challans and GST summaries for the rows ticked
 * in dataGridView1. Each routine reads column 0 as the tick box, takes IM_Id from ticked rows and,
 * where needed, IM_CustId. It then fills an rptViewer with a report name, path and AmisysItem
 * parameter list, and either shows it or drives its email, PDF or export path through
 * Load_Function. btnPrintNew_Click is the entry point for the combo-driven prints: it checks that
 * all ticked rows share one customer and sets the MailId and WhatsAppNo fields. Print_Invoice1 and
 * Print_GSTSummary read those fields later, so they rely on that order of calls.
 */
using System;
using System.Data;
using Weldano;
using ClassLibrary1;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using ABM_6.Reports;
using ABM_6.Forms.Invoice;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.SqlClient;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderList : Form
    {
        /// <summary>
        /// Prints the ticked invoices by passing their ids to the viewer as a long array (intid),
        /// not as a comma-joined string. The report-type dialog decides which .rpt files are used
        /// and which report ids go to each of them.
        /// </summary>
        public void Print_Invoice()
        {
            // The loop stops one short of Rows.Count, so the last grid row is never read.
            Int32 intRecords = this.dataGridView1.Rows.Count - 1;
            Int32 intSelRecs = 0;
            // The array is sized to every scanned row, not to the ticked ones. Ticked ids are
            // packed at the front and the rest stay 0. With 5 scanned rows and rows 1 and 3
            // ticked, it holds [id1, id3, 0, 0, 0], and the whole array, zeros included, is handed
            // to each viewer.
            long[] intID = new long[intRecords];

            List<long> lItemIDs = new System.Collections.Generic.List<long>();
            for (int intLoopCounter = 0; intLoopCounter < intRecords; intLoopCounter++)
            {
                long intItemId = 0;
                // Convert.ToBoolean returns false for a null cell, so a tick box never touched
                // counts as unticked.
                if (Convert.ToBoolean(this.dataGridView1[0, intLoopCounter].Value) == true)
                {
                    // long.Parse throws when IM_Id is empty or not numeric. This method has no
                    // catch, so the exception goes to the caller.
                    intItemId = long.Parse(this.dataGridView1["IM_Id", intLoopCounter].Value.ToString());
                    intID[intSelRecs] = intItemId;
                    intSelRecs = intSelRecs + 1;
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string strSaveInv =  ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            // The modal dialog returns three things: the chosen item types, a parallel list of
            // report file names, and the report ids (itemid).
            frmInvoiceMultiTypeNew frmIType = new frmInvoiceMultiTypeNew();
            frmIType.ShowDialog();
            this.itemType = frmIType.item;
            this.ReportNameInvoice = frmIType.ReportNameInvoice;
            // No type picked in the dialog means nothing is printed.
            if (itemType.Length == 0)
                return;

            int intLength = itemType.Length;
            long[] Cnt_Report = new long[intLength];
            // Cnt_Report now points at the dialog's itemid array. The array allocated on the line
            // above is discarded.
            Cnt_Report = frmIType.itemid;

            // The header flag is passed to the report as "Y" or "N" depending on ChkWithAddress.
            String strHeader = "N";
            if (ChkWithAddress.Checked == true)
                strHeader = "Y";
            else
                strHeader = "N";

            ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
            frm.ReportName = this.ReportNameInvoice[0].ToString() + ".rpt";

            // strPrevRPT differs from frm.ReportName only when at least two names came back and
            // the first two differ. One name, or equal first two names, takes the single-viewer
            // branch below.
            String strPrevRPT = this.ReportNameInvoice[0].ToString() + ".rpt";
            if (this.ReportNameInvoice.Length > 1)
                strPrevRPT = this.ReportNameInvoice[1].ToString() + ".rpt";

            String strDM;
            // Same report file for everything: one viewer receives every selected report id in
            // Rptid.
            if (strPrevRPT == frm.ReportName) // for PreviewRPT
            {
                frm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    // Any value other than "T" leaves the viewer in preview mode.
                    frm.DirectPrint = "T";
                }
                // MaxCounter1 from the company INI (default "20") is sent to the report as
                // DMFactor.
                strDM = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> lItem1 = new List<AmisysItem>();
                lItem1.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                lItem1.Add(new AmisysItem("DMFactor", 0, strDM, 0));
                lItem1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                frm.ParameterList = lItem1;
                frm.intid = intID;
                frm.Rptid = Cnt_Report;
                frm.Show();
            }
            else
            {
                // Two report files: the first viewer gets only the first report id. A second
                // viewer, built below, gets all the remaining ids. With names [A, B, B] and ids
                // [7, 8, 9], A.rpt prints id 7 and B.rpt prints ids 8 and 9.
                frm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frm.DirectPrint = "T";
                }
                strDM = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> lItem1 = new List<AmisysItem>();
                lItem1.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                lItem1.Add(new AmisysItem("DMFactor", 0, strDM, 0));
                lItem1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                frm.ParameterList = lItem1;
                frm.intid = intID;
                long[] Cnt_Report1 = new long[1];
                Cnt_Report1[0] = Cnt_Report[0];
                frm.Rptid = Cnt_Report1;
                frm.Show();

                // A fresh viewer is needed because the first one is already shown and keeps its
                // own settings.
                frm = new ABM_6.Reports.Master.rptViewer();
                // Every remaining id uses ReportNameInvoice[1], even when later names in the list
                // differ.
                frm.ReportName = this.ReportNameInvoice[1].ToString() + ".rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frm.DirectPrint = "T";
                }
                strDM = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                lItem1 = new List<AmisysItem>();
                lItem1.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                lItem1.Add(new AmisysItem("DMFactor", 0, strDM, 0));
                lItem1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                frm.ParameterList = lItem1;
                frm.intid = intID;
                // Copies ids from index 1 onward, which assumes itemid has at least intLength
                // entries. Cnt_Report [7, 8, 9] gives [8, 9].
                Cnt_Report1 = new long[intLength - 1];
                for (int intTemp = 0; intTemp < intLength - 1; intTemp++)
                    Cnt_Report1[intTemp] = Cnt_Report[intTemp + 1];
                frm.Rptid = Cnt_Report1;
                frm.Show();
            }
        }

        /// <summary>
        /// Invoice print driven by the combo text. Ticked ids travel to the report as a
        /// comma-joined string. Output goes to preview or print, email, a saved PDF for WhatsApp,
        /// or an export plus WhatsApp upload, depending on the check boxes.
        /// </summary>
        public void Print_Invoice1(String strFlag)
        {
            Int32 intRecords = this.dataGridView1.Rows.Count - 1;
            Int32 intSelRecs = 0;
            string strIds = "";
            string strIds2 = "";
            string strtt = "";
            string strWhatsappNo = "";

            List<long> lItemIDs = new List<long>();
            for (int intLoopCounter = 0; intLoopCounter < intRecords; intLoopCounter++)
            {
                long intItemId = 0;
                if (Convert.ToBoolean(this.dataGridView1[0, intLoopCounter].Value) == true)
                {
                    intItemId = long.Parse(this.dataGridView1["IM_Id", intLoopCounter].Value.ToString());
                    // Builds "12,15," one id at a time. The trailing comma is cut after the loop.
                    strIds = strIds + intItemId.ToString() + ",";
                    // Overwritten on every ticked row, so only the last ticked row's customer is
                    // kept.
                    strtt = Convert.ToString(this.dataGridView1["IM_CustId", intLoopCounter].Value);
                    intSelRecs++;
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Strips the trailing comma: "12,15," becomes "12,15".
            if (strIds.Length > 1)
                strIds = strIds.Substring(0, strIds.Length - 1);

            // strtt holds the customer of the last selected row at this point.
            strWhatsappNo = Program.ObjAccountDL.Get_WhatsAppNumber(strtt);

            string strSaveInv = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            frmInvoiceMultiTypeNew frmIType = new frmInvoiceMultiTypeNew();
            // Tells the dialog which INI section to read its options from.
            frmIType.SectionName = "DBSalesGInvoiceList";

            // "Invoice" maps to flag "0". "Invoice1" to "Invoice4" map to their last character, so
            // "Invoice3" gives "3". A longer numbered suffix would keep only its last digit.
            if (strFlag == "Invoice")
                frmIType.InvoiceFlag = "0";
            else
                frmIType.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);

            frmIType.ShowDialog();
            this.itemType = frmIType.item;

            // The dialog's own id string is passed on as the strIds2 report parameter, next to the
            // ticked invoice ids in strIds1.
            strIds2 = frmIType.Ids;
            this.ReportNameInvoice = frmIType.ReportNameInvoice;
            if (itemType.Length == 0)
                return;

            int intLength = itemType.Length;
            String strHeader = "N";
            if (ChkWithAddress.Checked == true)
                strHeader = "Y";
            else
                strHeader = "N";

            ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
            frm.ReportName = this.ReportNameInvoice[0].ToString() + ".rpt";

            String strPrevRPT = this.ReportNameInvoice[0].ToString() + ".rpt";
            if (this.ReportNameInvoice.Length > 1)
                strPrevRPT = this.ReportNameInvoice[1].ToString() + ".rpt";

            // Read once here for the single-viewer branch. The two-viewer branch reads it again.
            string strDM = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> lItem1 = new List<AmisysItem>();
            // One report file: a single viewer is built. The delivery checks below run in priority
            // order (email, then PDF for WhatsApp, then export and upload, then plain show), so
            // only the first ticked option is used.
            if (strPrevRPT == frm.ReportName) // for PreviewRPT
            {
                frm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frm.DirectPrint = "T";
                }
                
                lItem1.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                lItem1.Add(new AmisysItem("strIds1", 0, strIds, 0));
                lItem1.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                lItem1.Add(new AmisysItem("DMFactor", 0, strDM, 0));
                lItem1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                // GST number and charges group come from the global settings. State and StateCode
                // are fixed literals.
                lItem1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                lItem1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                lItem1.Add(new AmisysItem("StateCode", 0, "24", 0));
                lItem1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                frm.ParameterList = lItem1;

                if (chkEmail.Checked == true)
                {
                    // MailId is the customer address that btnPrintNew_Click looked up.
                    // Load_Function is then run without showing the form.
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    // This part is for PDF

                    String strPDFName = "";

                    // Cancelling this dialog returns from the whole method, so nothing is produced
                    // for this option.
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Title = "Save PDF Files";

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        // The ".pdf" extension is appended only when the chosen name does not
                        // already end in it.
                        strPDFName = sfd.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sfd.FileName : sfd.FileName + ".pdf";
                    }
                    else
                        return;

                    frm.FileName = strPDFName;

                    frm.blnwhatapp = true;
                    // strWhatsappNo comes from the customer lookup above, not from the WhatsAppNo
                    // field that btnPrintNew_Click resolves per customer.
                    frm.ToNumber = strWhatsappNo;
                    frm.Load_Function();


                }
                else if (chkwhatsappnew.Checked)
                {
                    // Both flags are set before Load_Function. After Load_Function, strAdress and
                    // strfileName on the viewer are read and passed to the WhatsApp API call, so
                    // that call must come after Load_Function.
                    frm.ExportFlag = "T";
                    frm.UploadFlag = "T";
                    frm.blnwhatapp = false;
                    frm.Load_Function();
                    // WhatsAppNo is the form field filled in btnPrintNew_Click. When it is empty,
                    // the report is still exported but no message is sent.
                    if (!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", frm.strAdress, frm.strfileName);
                    }
                }
                else
                {
                    frm.Show();
                }

            }
            else
            {
                // Two report files: this viewer prints under the first name. A second viewer below
                // repeats the same parameters and delivery choice under the second name.
                frm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frm.DirectPrint = "T";
                }
                strDM = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                lItem1 = new List<AmisysItem>();
                lItem1.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                lItem1.Add(new AmisysItem("strIds1", 0, strIds, 0));
                lItem1.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                lItem1.Add(new AmisysItem("DMFactor", 0, strDM, 0));
                lItem1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                lItem1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                lItem1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                lItem1.Add(new AmisysItem("StateCode", 0, "24", 0));
                lItem1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                frm.ParameterList = lItem1;

                if (chkEmail.Checked == true)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    // This part is for PDF

                    String strPDFName = "";

                    // Cancel here returns before the second report is built, so neither file is
                    // produced.
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Title = "Save PDF Files";

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        strPDFName = sfd.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sfd.FileName : sfd.FileName + ".pdf";
                    }
                    else
                        return;

                    frm.FileName = strPDFName;

                    frm.blnwhatapp = true;
                    frm.ToNumber = strWhatsappNo;
                    frm.Load_Function();


                }
                else if (chkwhatsappnew.Checked)
                {
                    frm.ExportFlag = "T";
                    frm.UploadFlag = "T";
                    frm.blnwhatapp = false;
                    frm.Load_Function();
                    if (!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", frm.strAdress, frm.strfileName);
                    }
                }
                else
                {
                    frm.Show();
                }

                // Unlike Print_Invoice, no Rptid split is made: both viewers get the same strIds
                // and strIds2 and differ only in report name.
                frm = new ABM_6.Reports.Master.rptViewer();
                frm.ReportName = this.ReportNameInvoice[1].ToString() + ".rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frm.DirectPrint = "T";
                }
                strDM = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                lItem1 = new List<AmisysItem>();
                lItem1.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                lItem1.Add(new AmisysItem("strIds1", 0, strIds, 0));
                lItem1.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                lItem1.Add(new AmisysItem("DMFactor", 0, strDM, 0));
                lItem1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                lItem1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                lItem1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                lItem1.Add(new AmisysItem("StateCode", 0, "24", 0));
                lItem1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                frm.ParameterList = lItem1;

                if (chkEmail.Checked == true)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    // This part is for PDF

                    String strPDFName = "";

                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Title = "Save PDF Files";

                    // Cancel here returns after the first report has already been delivered,
                    // leaving only the first file done.
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        strPDFName = sfd.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sfd.FileName : sfd.FileName + ".pdf";
                    }
                    else
                        return;

                    frm.FileName = strPDFName;
                    frm.blnwhatapp = true;
                    frm.ToNumber = strWhatsappNo;
                    frm.Load_Function();


                }
                else if (chkwhatsappnew.Checked)
                {
                    frm.ExportFlag = "T";
                    frm.UploadFlag = "T";
                    frm.blnwhatapp = false;
                    frm.Load_Function();
                    if (!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", frm.strAdress, frm.strfileName);
                    }
                }
                else
                {
                    frm.Show();
                }
            }
        }

        /// <summary>
        /// Prints a packing slip (single or double layout, chosen by the combo text) for the
        /// visible ticked rows. The rows go as a comma-joined id string, and the result is either
        /// emailed or shown.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            Int32 intRecords = this.dataGridView1.Rows.Count - 1;
            Int32 intSelRecs = 0;
            List<long> lItemIDs = new System.Collections.Generic.List<long>();
            string strIds = "";

            for (int intLoopCounter = 0; intLoopCounter < intRecords; intLoopCounter++)
            {
                long intItemId = 0;
                if (Convert.ToBoolean(this.dataGridView1[0, intLoopCounter].Value) == true)
                {
                    // Ticked rows hidden by a filter are skipped, so their ids are not printed.
                    if (this.dataGridView1.Rows[intLoopCounter].Visible == true)
                    {
                        // A null cell in column 5, or the value "reference", cancels the whole
                        // print with a warning. No partial list is printed.
                        if (this.dataGridView1[5, intLoopCounter].Value != null && this.dataGridView1[5, intLoopCounter].Value.ToString() != "reference")
                        {
                            intItemId = long.Parse(this.dataGridView1["IM_Id", intLoopCounter].Value.ToString());
                            strIds = strIds + intItemId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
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
                return;
            }

            // Removes the trailing comma from the joined id list.
            if (strIds.Length > 1)
                strIds = strIds.Substring(0, strIds.Length - 1);

            String strHeader = "N";
            if (ChkWithAddress.Checked == true)
                strHeader = "Y";
            else
                strHeader = "N";

            // The spaced heading text is passed to the report as the Header parameter.
            string heading = "P A C K I N G   S L I P";
            ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
            if (cmbPrintList.Text == "Packing Slip-Double")
                frm.ReportName = "rptPackingSlipDouble.Rpt";

            else
                frm.ReportName = "rptPackingSlip.Rpt";
            frm.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                frm.DirectPrint = "T";
            }
            // This print reads its DMFactor from the ChallanList section, not from the invoice
            // list section.
            String strDM = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> lItem1 = new List<AmisysItem>();
            lItem1.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
            lItem1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            lItem1.Add(new AmisysItem("DMFactor", 0, strDM, 0));
            lItem1.Add(new AmisysItem("Header", 0, heading, 0));
            lItem1.Add(new AmisysItem("strIds1", 0, strIds, 0));
            frm.ParameterList = lItem1;

            // This print offers only email or show. The WhatsApp check boxes are ignored here.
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
        /// Entry point for the Print button. It validates the selection for email or WhatsApp,
        /// resolves the customer's email or WhatsApp number into the MailId and WhatsAppNo fields,
        /// then sends control by the exact combo text. Any exception from the checks or from the
        /// called print routines is shown and logged.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared on every click so a number from an earlier click is never reused.
                WhatsAppNo = "";

                // The dashed separator entry in the list is ignored.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }
                //Getting MailId if E-Mail Checkbox is checked
                if (chkEmail.Checked == true && cmbPrintList.Text != "Export Invoices")
                {
                    // The first ticked row fixes the customer. Every later ticked row must match
                    // it: ticked rows with customers 10, 10, 12 stop at the third with a warning.
                    // Unlike the print loops, this one scans every row, including the last.
                    int intCounter = 0;
                    long CuntId = 0;
                    for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                    {
                        if (Convert.ToBoolean(this.dataGridView1[0, intRow].Value) == true)
                        {
                            if (intCounter == 0)
                            {
                                // Convert.ToInt64 of a null IM_CustId cell throws, and the catch
                                // below reports it.
                                CuntId = Convert.ToInt64(this.dataGridView1["IM_CustId", intRow].Value.ToString());
                            }
                            if (CuntId != Convert.ToInt64(this.dataGridView1["IM_CustId", intRow].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            intCounter = intCounter + 1;
                        }
                    }
                    if (intCounter <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MailId = "";
                    DataTable dtMail = new DataTable();
                    // Loads the customer's account row. Its AD_Email column becomes MailId.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(CuntId, ref dtMail);
                    if (dtMail.Rows[0]["AD_Email"] != null && dtMail.Rows[0]["AD_Email"].ToString() != "")
                    {
                        MailId = dtMail.Rows[0]["AD_Email"].ToString();
                    }

                    // Email printing stops here when the customer has no address on file.
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }

                // Both WhatsApp options need one customer so that one number can be looked up.
                if (chkWhatsapp.Checked == true || chkwhatsappnew.Checked == true)
                {
                    Boolean blnSocWhtsAppSend = false;
                    int intCounter = 0;
                    long CuntId = 0;
                    for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                    {
                        if (Convert.ToBoolean(this.dataGridView1[0, intRow].Value) == true)
                        {
                            if (intCounter == 0)
                            {
                                CuntId = Convert.ToInt64(this.dataGridView1["IM_CustId", intRow].Value.ToString());
                            }
                            if (CuntId != Convert.ToInt64(this.dataGridView1["IM_CustId", intRow].Value.ToString()))
                            {
                                // The flag is set only right before returning. When control
                                // reaches the check below, it is therefore false and the lookup
                                // always runs.
                                blnSocWhtsAppSend = true;
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            intCounter = intCounter + 1;
                        }
                    }
                    if (intCounter <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (blnSocWhtsAppSend == false)
                    {
                        WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(CuntId.ToString());
                    }

                    // An empty number from the lookup stops the print before any report is built.
                    if (string.IsNullOrEmpty(WhatsAppNo))
                    {
                        MessageBox.Show("Whatsapp number is blank");
                        return;
                    }
                }
                // E-Way Bill and E-Invoice options go to their own routines before the report
                // switch.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF" || cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                }
                else if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel" || cmbPrintList.Text == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                }
                else
                {
                    string Head_tail = cmbPrintList.Text;
                    // Matching is exact and case-sensitive: each case string must equal the combo
                    // box text character for character.
                    switch (Head_tail)
                    {
                        case "Invoice":
                        case "Invoice1":
                        case "Invoice2":
                        case "Invoice3":
                        case "Invoice4":
                            {
                                // The combo text itself is passed so Print_Invoice1 can derive the
                                // invoice flag from its last character.
                                Print_Invoice1(Head_tail);
                                break;
                            }
                        case "GST Summary":
                        case "TCS Summary":
                        case "GST Summary-HSNDetails":
                        case "GST Summary-Details":
                        case "CustWise GST Summary":
                        case "CustWise GST Summary-Details":
                            {
                                Print_GSTSummary();
                                break;
                            }
                        case "Invoice Trasport":
                            {
                                Print_HasteInvoice();
                                break;
                            }
                        case "Challan":
                        case "E-WayBill-Transport":
                        case "Challan Trasport":
                        case "Challan-Double":
                        case "Challan-Image":
                        case "Challan-Double_Order":
                        case "Packing Slip":
                        case "Packing Slip-Double":
                        case "Packing Slip-Triplicate":
                        case "Transport":
                        case "Transport Sticker":
                            {
                                Print_DelivaryChallan_Double();
                                break;
                            }
                        case "InvoiceDetail":
                            {
                                Print_InvoiceListdetailNew();
                                break;
                            }
                        case "Export Invoices":
                            {
                                Read_DataforUpload();
                                break;
                            }
                        // Any text not listed above, including "GST Summary1" which
                        // Print_GSTSummary also maps, goes to Print_InvoiceListNew.
                        default:
                            {
                                Print_InvoiceListNew();
                                break;
                            }
                    }
                }
            }
            catch (Exception err)
            {
                // The log line carries the form name and the current method name, then the error
                // message and source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the GST or TCS summary report chosen in the combo for the visible ticked invoices
        /// over the period picked in amPeriod. It sends the report by email, as a saved PDF for
        /// WhatsApp, or to screen, then unticks every row.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                Int32 intRecords = this.dataGridView1.Rows.Count - 1;
                DateTime strFrom = amPeriod.FromDate;
                DateTime strTo = amPeriod.ToDate;
                Int32 intSelRecs = 0;
                string strtt = "";
                string strWhatsappNo = "";

                // This loop runs over every row, including the last, unlike the invoice loops.
                for (int row = 0; row < dataGridView1.Rows.Count; row++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, row].Value) == true)
                    {
                        long intId = 0;
                        if (this.dataGridView1.Rows[row].Visible == true)
                        {
                            intId = long.Parse(this.dataGridView1["IM_Id", row].Value.ToString());
                            strIds = strIds + intId.ToString() + ",";
                            // Ends holding the customer of the last visible ticked row. The
                            // WhatsApp number is looked up for that customer alone.
                            strtt = Convert.ToString(this.dataGridView1["IM_CustId", row].Value);
                            intSelRecs++;
                        }
                    }
                }
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only reached with at least one id, so the string always ends in a comma here.
                if (strIds.Length > 0)
                    strIds = strIds.Substring(0, strIds.Length - 1);

                strWhatsappNo = Program.ObjAccountDL.Get_WhatsAppNumber(strtt);

                // The "Y" default is always replaced by the check box value.
                String strHeader = "Y";
                if (ChkWithAddress.Checked == true)
                    strHeader = "Y";
                else
                    strHeader = "N";

                ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();

                // Each summary text maps to its own .rpt file. With any other text, ReportName is
                // left as the viewer sets it.
                if (cmbPrintList.Text == "GST Summary")
                    frm.ReportName = "rptSalesGSTSummary.rpt";
                else if (cmbPrintList.Text == "TCS Summary")
                    frm.ReportName = "rptSalesTCSSummary.rpt";
                else if (cmbPrintList.Text == "GST Summary-Details")
                    frm.ReportName = "rptSalesGSTSummaryDetails.rpt";
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                    frm.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                else if (cmbPrintList.Text == "CustWise GST Summary")
                    frm.ReportName = "rptSalesGSTSummary_Cust.rpt";
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                    frm.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                else if (cmbPrintList.Text == "GST Summary1")
                    frm.ReportName = "rptSalesGSTSummary1.rpt";

                // The period heading uses the short date format of the current culture.
                string strP = "From :  " + strFrom.ToShortDateString() + "   To :  " + strTo.ToShortDateString();
                frm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lItem1 = new List<AmisysItem>();
                lItem1.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                lItem1.Add(new AmisysItem("strIds1", 0, strIds, 0));
                lItem1.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lItem1.Add(new AmisysItem("Header", 0, strP, 0));
                lItem1.Add(new AmisysItem("FromDate", 0, strFrom.ToShortDateString(), 0));
                lItem1.Add(new AmisysItem("ToDate", 0, strTo.ToShortDateString(), 0));

                // A chosen registration filter becomes the SubHeader. "--ALL--" gives an empty
                // SubHeader.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    lItem1.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    lItem1.Add(new AmisysItem("SubHeader", 0, "", 0));
                }
                frm.ParameterList = lItem1;


                // No DirectPrint is set and there is no export option, so this report is emailed,
                // saved as PDF for WhatsApp, or previewed.
                if (chkEmail.Checked == true)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    // This part is for PDF

                    String strPDFName = "";

                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Title = "Save PDF Files";

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        strPDFName = sfd.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sfd.FileName : sfd.FileName + ".pdf";
                    }
                    else
                        return;

                    frm.FileName = strPDFName;

                    frm.blnwhatapp = true;
                    frm.ToNumber = strWhatsappNo;
                    frm.Load_Function();


                }
                else
                {
                    frm.Show();
                }

                // Clears the selection after output. Cancelling the PDF dialog returns earlier and
                // keeps the ticks.
                chkSelectAll.Checked = false;

                for (int row = 0; row < dataGridView1.Rows.Count; row++)
                    dataGridView1[0, row].Value = 0;

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked, visible invoices as rptInvoiceChallan, with the combo text as the
        /// heading. It applies the same "reference" rule as Print_DelivaryChallan and always opens
        /// the viewer, with no email path.
        /// </summary>
        public void Print_Challan()
        {
            Int32 intRecords = this.dataGridView1.Rows.Count - 1;
            Int32 intSelRecs = 0;
            List<long> lItemIDs = new System.Collections.Generic.List<long>();
            string strIds = "";

            for (int intLoopCounter = 0; intLoopCounter < intRecords; intLoopCounter++)
            {
                long intItemId = 0;
                if (Convert.ToBoolean(this.dataGridView1[0, intLoopCounter].Value) == true)
                {
                    if (this.dataGridView1.Rows[intLoopCounter].Visible == true)
                    {
                        // A null cell in column 5, or the value "reference", aborts the whole
                        // print.
                        if ((this.dataGridView1[5, intLoopCounter].Value != null) && (this.dataGridView1[5, intLoopCounter].Value.ToString() != "reference"))
                        {
                            intItemId = long.Parse(this.dataGridView1["IM_Id", intLoopCounter].Value.ToString());
                            strIds = strIds + intItemId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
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
                return;
            }

            if (strIds.Length > 1)
                strIds = strIds.Substring(0, strIds.Length - 1);

            String strHeader = "N";
            if (ChkWithAddress.Checked == true)
                strHeader = "Y";
            else
                strHeader = "N";

            ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
            frm.ReportName = "rptInvoiceChallan.Rpt";
            frm.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                frm.DirectPrint = "T";
            }
            // Reads MaxCounter from ChallanList, not the MaxCounter1 key used by the packing slip.
            String strDM = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            List<AmisysItem> lItem1 = new List<AmisysItem>();
            lItem1.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
            lItem1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            lItem1.Add(new AmisysItem("DMFactor", 0, strDM, 0));
            lItem1.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));

            lItem1.Add(new AmisysItem("strIds1", 0, strIds, 0));
            frm.ParameterList = lItem1;
            frm.Show();
        }

        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids so other screens do
        /// not pick up this form's last choice.
        /// </summary>
        private void frmGInvoiceDressOrderList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // Puts a fresh instance in the global slot so the list can be opened again after this
            // one has closed.
            Program.frmZGInvoiceList = new frmGInvoiceDressOrderList();
        }

        /// <summary>
        /// Counts ticked rows, stopping as soon as the count reaches 2. The caller gets 0, 1 or 2,
        /// meaning none, exactly one or more than one. intID holds the id of the last ticked row
        /// seen, and intRow holds its index.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRecords = this.dataGridView1.Rows.Count;
                // intID is not reset, so with no ticked rows it keeps whatever value the caller
                // passed in.
                intSelRecs = 0;
                for (int intDRow = 0; intDRow < intRecords - 1; intDRow++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, intDRow].Value) == true)
                    {
                        intID = long.Parse(this.dataGridView1["IM_Id", intDRow].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        this.intRow = intDRow;
                        // With rows 1 and 4 ticked, the scan stops at row 4: intSelRecs is 2,
                        // intID is row 4's id and intRow is 4.
                        if (intSelRecs > 1)
                            return;
                    }
                }
            }
            catch (Exception err)
            {
                // Errors are shown and logged instead of thrown, so after an exception the ref
                // values hold whatever was set before it.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
