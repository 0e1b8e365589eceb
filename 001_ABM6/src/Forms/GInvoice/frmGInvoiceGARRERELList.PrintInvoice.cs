/*
 * Prints, previews, emails or sends over WhatsApp the invoices, challans and packing slips for the
 * rows ticked in the invoice list grid. btnPrintNew_Click is the entry point. It checks the chosen
 * print option, checks the customer for email or WhatsApp output, and then hands off to one of the
 * Print_ methods. Each print method reads the checked rows, builds an id list, and fills a
 * parameter list of AmisysItem values. It then passes that list to one or two rptViewer instances.
 * The form fields MailId and WhatsAppNo, set in the click handler, are read later by the print
 * methods, so the handler's checks must run before a print method is called.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ABM_6.Reports.Master;
using Weldano;
using System.Data;
using System.Data.SqlClient;
using ABM_6.Forms.Invoice;
using System.Drawing.Printing;
using ClassLibrary1;
using ABM_6.Forms.Account;

namespace ABM_6.Forms.GInvoice
{ 
    public partial class frmGInvoiceGARRERELList : Form
    {
        /// <summary>
        /// Collects the ids of the checked rows into a long array. It asks frmInvoiceMultiTypeNew
        /// which invoice types and report files to use, then opens one or two report viewers. The
        /// viewers receive the id array itself, not a comma-joined string.
        /// </summary>
        public void Print_Invoice()
        {
            int jj, intTotalRecs, intIndex;
            // The scan stops one short of Rows.Count, so the grid's last row is never read. For
            // example, with 5 rows, only rows 0 to 3 are checked.
            intTotalRecs = dataGridView1.Rows.Count - 1;
            intIndex = 0;
            // The array is sized to the scanned row count, and checked ids are packed from index
            // 0. With 4 scanned rows where rows 1 and 3 are checked, the array is {id1, id3, 0,
            // 0}, and intIndex ends at 2.
            long[] ids = new long[intTotalRecs];
            long intId;
            List<long> myIds = new List<long>();
            for (jj = 0; jj < intTotalRecs; jj++)
            {
                intId = 0;
                // Column 0 holds the check box. Convert.ToBoolean returns false for a null cell,
                // so unticked and untouched rows are both skipped.
                if (Convert.ToBoolean(dataGridView1[0, jj].Value) == true)
                {
                    intId = long.Parse(dataGridView1["IM_Id", jj].Value.ToString());
                    ids[intIndex] = intId;
                    intIndex = intIndex + 1;
                }
            }
            // intIndex counts the checked rows, so zero means nothing was ticked. The method stops
            // before opening the type dialog.
            if (intIndex == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string strInvOption;
            strInvOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
            // The dialog is modal. The selected type names, their ids and the report names are
            // read back only after it closes.
            frm.ShowDialog();
            itemType = frm.item;
            ReportNameInvoice = frm.ReportNameInvoice;
            // An empty selection from the dialog ends the print quietly, with no message.
            if (itemType.Length == 0) return;

            int cnt;
            cnt = itemType.Length;
            long[] rptIds = new long[cnt];
            rptIds = frm.itemid;
            // The address header flag is passed to the report as the text "Y" or "N", not as a
            // boolean.
            string withAddres = "N";
            if (ChkWithAddress.Checked == true) { withAddres = "Y"; } else { withAddres = "N"; }
            rptViewer objReport = new rptViewer();

            // The first report name decides the viewer's file. The name is used with ".rpt"
            // appended.
            objReport.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string RptName = ReportNameInvoice[0].ToString() + ".rpt";
            // RptName only differs from the viewer's report when the dialog returned a second
            // report name that is not the same as the first. That difference picks the branch
            // below.
            if (ReportNameInvoice.Length > 1)
            {
                RptName = ReportNameInvoice[1].ToString() + ".rpt";
            }
            // One report covers all chosen types. The viewer gets every type id in rptIds, and
            // DMFactor comes from MaxCounter1 in the company INI, defaulting to "20".
            if (RptName == objReport.ReportName)
            {
                objReport.ReportPath = Program.oGlobal.RptPath;
                // Clearing the preview box sets DirectPrint to "T". Otherwise the viewer is shown
                // without that flag set.
                if (chkPrintPreview.Checked == false) { objReport.DirectPrint = "T"; }
                string maxcounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> rptParameter = new List<AmisysItem>();
                rptParameter.Add(new AmisysItem("HeaderVisible", 0, withAddres, 0));
                rptParameter.Add(new AmisysItem("DMFactor", 0, maxcounter, 0));
                rptParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objReport.ParameterList = rptParameter;
                objReport.intid = ids;
                objReport.Rptid = rptIds;
                objReport.Show();
            }
            else
            {
                // With two different report names, the first viewer prints only the first chosen
                // type, and a second viewer prints the rest.
                objReport.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) { objReport.DirectPrint = "T"; }
                    string maxcounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> rptParameter = new List<AmisysItem>();
                    rptParameter.Add(new AmisysItem("HeaderVisible", 0, withAddres, 0));
                    rptParameter.Add(new AmisysItem("DMFactor", 0, maxcounter, 0));
                    rptParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    objReport.ParameterList = rptParameter;
                    objReport.intid = ids;
                // The first viewer gets just rptIds[0]. For example, with rptIds {10, 20, 30},
                // this viewer gets {10}.
                long[] rptids1 = new long[1];
                rptids1[0] = rptIds[0];
                objReport.Rptid = rptids1;
                objReport.Show();

                // A fresh rptViewer is used for the second report, so the first viewer's report
                // name, ids and parameters are not shared with it.
                objReport = new rptViewer();
                objReport.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                objReport.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) { objReport.DirectPrint = "T"; }
                maxcounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                rptParameter = new List<AmisysItem>();
                rptParameter.Add(new AmisysItem("HeaderVisible", 0, withAddres, 0));
                rptParameter.Add(new AmisysItem("DMFactor", 0, maxcounter, 0));
                rptParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    objReport.ParameterList = rptParameter;
                objReport.intid = ids;
                // The remaining cnt - 1 type ids are copied after the first one. Continuing the
                // example, the second viewer gets {20, 30}.
                rptids1 = new long[cnt - 1];
                for (int i = 0; i < cnt - 1; i++)
                {
                    rptids1[i] = rptIds[i + 1];
                }
                objReport.Rptid = rptids1;
                objReport.Show();
            }
        }

        /// <summary>
        /// Invoice print used by the click handler for "Invoice" through "Invoice4". It passes the
        /// checked ids to the report as a comma-joined string. It can add a category suffix to the
        /// report file name, and it sends the output by email, WhatsApp, upload or viewer. Either
        /// one report or two reports are produced, each with the same parameter set.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int jj, intTotalRecs, intIndex;
            intTotalRecs = dataGridView1.Rows.Count - 1;
            intIndex = 0;
            string ids1 = "", ids2 = "";
            string strCategory = "";
            List<long> myIds = new List<long>();
            for (jj = 0; jj < intTotalRecs; jj++)
            {
                long intId = 0;
                if (Convert.ToBoolean(dataGridView1[0, jj].Value) == true)
                {
                    intId = long.Parse(dataGridView1["IM_Id", jj].Value.ToString());
                    // Each checked id is appended with a trailing comma. For ids 12 and 15 this
                    // builds "12,15,", and the comma is trimmed after the loop.
                    ids1 = ids1 + intId.ToString() + ",";
                    // The category column is optional. When present, strCategory keeps the value
                    // of the last checked row, so mixed categories resolve to the lowest checked
                    // row.
                    if (dataGridView1.Columns.Contains("IM_Category"))
                    {
                        strCategory = dataGridView1["IM_Category", jj].Value.ToString();
                    }
                    intIndex = intIndex + 1;
                }
            }
            if (intIndex == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Safe only because intIndex > 0 was confirmed above, so ids1 is not empty. "12,15,"
            // becomes "12,15".
            ids1 = ids1.Substring(0, ids1.Length - 1);
            string strInvOption;
            strInvOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

            frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
            frm.SectionName = "DBSalesGInvoiceList";
            // "Invoice" maps to flag "0". Any other option passes its last character, so
            // "Invoice3" gives "3" and "Invoice1" gives "1".
            if (strFlag == "Invoice") { frm.InvoiceFlag = "0"; } else { frm.InvoiceFlag = strFlag.Substring(strFlag.Length - 1); }
            frm.ShowDialog();
            itemType = frm.item;
            // ids2 holds the type ids the dialog returns as a string. It is sent as the report
            // parameter strIds2 alongside the invoice ids in strIds1.
            ids2 = frm.Ids;
            ReportNameInvoice = frm.ReportNameInvoice;
            if (itemType.Length == 0) return;

            int cnt = itemType.Length;
            string withAddres = "N";
            if (ChkWithAddress.Checked == true) { withAddres = "Y"; } else { withAddres = "N"; }
            rptViewer objReport = new rptViewer();
            string RptName = ReportNameInvoice[0].ToString() + ".rpt";
            // When the rows' category equals the global CategoryName, the file name gets "_" plus
            // the category. For example, report "rptInv" with category "X" becomes "rptInv_X.rpt".
            if (strCategory == Program.oGlobal.CategoryName)
            {
                RptName = ReportNameInvoice[0].ToString() + "_"+ strCategory + ".rpt";
            }
            objReport.ReportName = RptName;
            // RptName is rebuilt from scratch so it can be compared with the name already given to
            // the viewer. Both names go through the same suffix rule.
            RptName = ReportNameInvoice[0].ToString() + ".rpt";
            if (strCategory == Program.oGlobal.CategoryName)
            {
                RptName = ReportNameInvoice[0].ToString() + "_" + strCategory + ".rpt";
            }
            // A second report name replaces RptName, with the same category suffix. This makes the
            // comparison below fail only when the two resulting files differ.
            if (ReportNameInvoice.Length > 1)
            {
                RptName = ReportNameInvoice[1].ToString() + ".rpt";
                if (strCategory == Program.oGlobal.CategoryName)
                {
                    RptName = ReportNameInvoice[1].ToString() + "_" + strCategory + ".rpt";
                }
            }
            string maxcounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> rptParameter = new List<AmisysItem>();
            // A single report path is used. One viewer prints every chosen type, because strIds2
            // carries all the type ids.
            if (RptName == objReport.ReportName)
            {
                objReport.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) { objReport.DirectPrint = "T"; }
                rptParameter.Add(new AmisysItem("HeaderVisible", 0, withAddres, 0));
                rptParameter.Add(new AmisysItem("strIds1", 0, ids1, 0));
                rptParameter.Add(new AmisysItem("strIds2", 0, ids2, 0));
                rptParameter.Add(new AmisysItem("DMFactor", 0, maxcounter, 0));
                rptParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                rptParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                rptParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                rptParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                rptParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objReport.ParameterList = rptParameter;
                // Output channels are tried in a fixed order: email, WhatsApp with a saved PDF,
                // then export and upload. Only the first ticked box is used, and the plain viewer
                // is the fallback.
                if (chkEmail.Checked)
                {
                    objReport.blnmail = true;
                    // MailId was filled by btnPrintNew_Click from the customer's account before
                    // this method was called.
                    objReport.ToEmail = MailId;
                    objReport.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    String fileName = "";
                    SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
                    SaveFileDialog1.Title = "Save PDF Files";

                    // ".pdf" is appended to whatever name the user picks. If the dialog is
                    // cancelled, FileName is set to an empty string.
                    if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        fileName = SaveFileDialog1.FileName + ".pdf";
                    }

                    objReport.FileName = fileName;
                    objReport.blnwhatapp = true;
                    objReport.ToNumber = WhatsAppNo;
                    objReport.Load_Function();
                }
                else if (chkwhatsappnew.Checked)
                {
                    // Export and upload flags are set to "T" and blnwhatapp is cleared before
                    // Load_Function runs. This path sends through the account layer's API call
                    // rather than through the viewer.
                    objReport.ExportFlag = "T";
                    objReport.UploadFlag = "T";
                    objReport.blnwhatapp = false;
                    objReport.Load_Function();
                    // strAdress and strfileName are read from the viewer only after Load_Function
                    // has run. The API call is skipped when the customer has no WhatsApp number.
                    if (!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", objReport.strAdress, objReport.strfileName);
                    }
                }
                else
                {
                    objReport.Show();
                }
            }
            else
            {
                // The two-report path sends the first report through the chosen channel, then
                // builds a second viewer for the second report name below.
                objReport.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) { objReport.DirectPrint = "T"; }
                maxcounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                rptParameter = new List<AmisysItem>();
                // The parameter list is rebuilt, not reused, because the earlier list was already
                // handed to a viewer.
                rptParameter.Add(new AmisysItem("HeaderVisible", 0, withAddres, 0));
                rptParameter.Add(new AmisysItem("strIds1", 0, ids1, 0));
                rptParameter.Add(new AmisysItem("strIds2", 0, ids2, 0));
                rptParameter.Add(new AmisysItem("DMFactor", 0, maxcounter, 0));
                rptParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                rptParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                rptParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                rptParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                rptParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objReport.ParameterList = rptParameter;
                if (chkEmail.Checked)
                {
                    objReport.blnmail = true;
                    objReport.ToEmail = MailId;
                    objReport.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    String fileName = "";
                    SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
                    SaveFileDialog1.Title = "Save PDF Files";

                    if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        fileName = SaveFileDialog1.FileName + ".pdf";
                    }

                    objReport.FileName = fileName;
                    objReport.blnwhatapp = true;
                    objReport.ToNumber = WhatsAppNo;
                    objReport.Load_Function();
                }
                else if (chkwhatsappnew.Checked)
                {
                    objReport.ExportFlag = "T";
                    objReport.UploadFlag = "T";
                    objReport.blnwhatapp = false;
                    objReport.Load_Function();
                    if (!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", objReport.strAdress, objReport.strfileName);
                    }
                }
                else
                {
                    objReport.Show();
                }

                // The second viewer receives the same ids1 and ids2 as the first. Only the report
                // file name differs.
                objReport = new rptViewer();
                RptName = ReportNameInvoice[1].ToString() + ".rpt";
                if (strCategory == Program.oGlobal.CategoryName)
                {
                    RptName = ReportNameInvoice[1].ToString() + "_" + strCategory + ".rpt";
                }
                objReport.ReportName = RptName;
                objReport.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) { objReport.DirectPrint = "T"; }
                maxcounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                rptParameter = new List<AmisysItem>();
                rptParameter.Add(new AmisysItem("HeaderVisible", 0, withAddres, 0));
                rptParameter.Add(new AmisysItem("strIds1", 0, ids1, 0));
                rptParameter.Add(new AmisysItem("strIds2", 0, ids2, 0));
                rptParameter.Add(new AmisysItem("DMFactor", 0, maxcounter, 0));
                rptParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                rptParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                rptParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                rptParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                rptParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objReport.ParameterList = rptParameter;
                if (chkEmail.Checked)
                {
                    objReport.blnmail = true;
                    objReport.ToEmail = MailId;
                    objReport.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    String fileName = "";
                    SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
                    SaveFileDialog1.Title = "Save PDF Files";

                    if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        fileName = SaveFileDialog1.FileName + ".pdf";
                    }

                    objReport.FileName = fileName;
                    objReport.blnwhatapp = true;
                    objReport.ToNumber = WhatsAppNo;
                    objReport.Load_Function();
                }
                else if (chkwhatsappnew.Checked)
                {
                    objReport.ExportFlag = "T";
                    objReport.UploadFlag = "T";
                    objReport.blnwhatapp = false;
                    objReport.Load_Function();
                    if (!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", objReport.strAdress, objReport.strfileName);
                    }
                }
                else
                {
                    objReport.Show();
                }
            }
        }

        /// <summary>
        /// Packing slip print. It refuses the whole job if any visible, checked row has a missing
        /// cell in column 5 or the text "reference" there. Otherwise it sends the ids as a
        /// comma-joined string to the single or double slip report.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int jj, intTotalRecs, intIndex;
            intTotalRecs = dataGridView1.Rows.Count - 1;
            intIndex = 0;
            List<long> myIds = new List<long>();
            string ids = "";

            for (jj = 0; jj < intTotalRecs; jj++)
            {
                long intId = 0;
                if (Convert.ToBoolean(dataGridView1[0, jj].Value) == true)
                {
                    // Checked rows that are hidden, for example by a filter, are skipped without
                    // counting or validating them.
                    if (dataGridView1.Rows[jj].Visible == true)
                    {
                        // A single visible checked row with a missing or "reference" cell in
                        // column 5 ends the method with a message. Nothing is printed, even for
                        // rows that were already valid.
                        if (dataGridView1[5, jj].Value != null && dataGridView1[5, jj].Value.ToString() != "reference")
                        {
                            intId = Int64.Parse(dataGridView1["IM_Id", jj].Value.ToString());
                            ids = ids + intId.ToString() + ",";
                            intIndex = intIndex + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            if (intIndex == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The trailing comma is trimmed only after confirming at least one id was added.
            ids = ids.Substring(0, ids.Length - 1);

            string withAddres = "N";
            if (ChkWithAddress.Checked == true) { withAddres = "Y"; } else { withAddres = "N"; }
            string strHeader = "P A C K I N G   S L I P";
            rptViewer objReport = new rptViewer();
            // The report file follows the combo text exactly. Any other text falls back to the
            // single packing slip report.
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                objReport.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else
            {
                objReport.ReportName = "rptPackingSlip.Rpt";
            }
            objReport.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false) { objReport.DirectPrint = "T"; }
            // This reads the ChallanList section's MaxCounter1, not the invoice list section.
            string maxcounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> rptParameter = new List<AmisysItem>();
            rptParameter.Add(new AmisysItem("HeaderVisible", 0, withAddres, 0));
            rptParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            rptParameter.Add(new AmisysItem("DMFactor", 0, maxcounter, 0));
            // The fixed spaced heading text is passed in as the report's Header parameter.
            rptParameter.Add(new AmisysItem("Header", 0, strHeader, 0));
            rptParameter.Add(new AmisysItem("strIds1", 0, ids, 0));
            objReport.ParameterList = rptParameter;
            objReport.Show();
        }

        /// <summary>
        /// Dispatches the print option in cmbPrintList. E-way bill and e-invoice options go to
        /// their own handlers before any customer checks. For email or WhatsApp output, it checks
        /// that all checked rows share one customer and looks up that customer's contact. It then
        /// routes to the print method that matches the option text.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The dashed entry acts as a separator in the list, so choosing it does nothing.
                if (cmbPrintList.Text == "-------------") return;
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF" || cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }
                else if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel" || cmbPrintList.Text == "E-Invoice-Print")
                {
                    // Cancelling an e-invoice requires the password typed in frmPassword to match
                    // CancelEInvoicePassword from the Common section of the company INI. A
                    // mismatch returns without a message.
                    if (cmbPrintList.Text == "E-Invoice-Cancel")
                    {
                        frmPassword passwordform = new frmPassword();
                        passwordform.ShowDialog();
                        if (passwordform.StrPassword != INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CancelEInvoicePassword", ""))
                        {
                            return;
                        }
                    }
                    Generate_EInvoice();
                    return;
                }

                if (chkEmail.Checked)
                {
                    int i = 0;
                    Int64 IMcustId = 0;
                    // This loop covers every grid row, unlike the print methods, which stop one
                    // row early.
                    for (int jj = 0; jj < dataGridView1.Rows.Count; jj++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, jj].Value) == true)
                        {
                            // The first checked row sets the customer. Any later checked row with
                            // a different IM_CustId stops the send.
                            if (i == 0) { IMcustId = Convert.ToInt64(dataGridView1["IM_CustId", jj].Value.ToString()); }
                            if (IMcustId != Convert.ToInt64(dataGridView1["IM_CustId", jj].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            i++;
                        }
                    }
                    if (i <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    DataTable objDataTable = new DataTable();
                    // Fills objDataTable with the customer's account. Rows[0] is read directly, so
                    // an empty result throws here and is reported by the catch below.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(IMcustId, ref objDataTable);
                    MailId = "";
                    if (objDataTable.Rows[0]["AD_Email"] != null && objDataTable.Rows[0]["AD_Email"].ToString() != "")
                    {
                        // MailId is cleared first and only set when the account has an address,
                        // so the check below sees this customer's address or nothing.
                        MailId = objDataTable.Rows[0]["AD_Email"].ToString();
                    }
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }

                // If both email and a WhatsApp box are ticked, both checks run, so both MailId and
                // WhatsAppNo get filled before printing.
                if (chkWhatsapp.Checked || chkwhatsappnew.Checked)
                {
                    int i = 0;
                    Int64 IMcustId = 0;
                    for (int jj = 0; jj < dataGridView1.Rows.Count; jj++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, jj].Value) == true)
                        {
                            if (i == 0) { IMcustId = Convert.ToInt64(dataGridView1["IM_CustId", jj].Value.ToString()); }
                            if (IMcustId != Convert.ToInt64(dataGridView1["IM_CustId", jj].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            i++;
                        }
                    }
                    if (i <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The number is stored in the WhatsAppNo field, which the print methods pass
                    // to the viewer or to the WhatsApp API call.
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(IMcustId.ToString());
                }


                string printData;
                printData = cmbPrintList.Text;
                // The option text itself is passed on, so Print_Invoice1 can take the invoice flag
                // from its last character.
                if (printData == "Invoice" || printData == "Invoice1" || printData == "Invoice2" || printData == "Invoice3" || printData=="Invoice4")
                {
                    Print_Invoice1(printData);
                }
                else if (printData == "GST Summary" || printData == "TCS Summary" || printData == "GST Summary-HSNDetails" || printData == "GST Summary-Details" 
                    || printData == "CustWise GST Summary" || printData == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                    return;
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                    return;
                }
                else if (printData == "Challan" || printData == "E-WayBill-Transport" || printData == "Challan Trasport" || printData == "Challan-Double" || printData == "Packing Slip-Double" || printData == "Packing Slip-Triplicate" || printData == "Packing Slip" || printData == "Transport" || printData == "Transport Sticker" )
                {
                    Print_DelivaryChallan_Double();
                    return;
                }
                else if (printData == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                    return;
                }
                else if (printData == "Cust Due List-PDF")
                {
                    Print_InvoiceListNew_PDF();
                    return;
                }
                else
                {
                    // Any option not matched above falls through to the default list print.
                    Print_InvoiceListNew();
                    return;
                }
            }
            catch (Exception ex)
            {
                // The log line carries the form name, the method name from reflection, and the
                // exception message and source. It is shown to the user and also written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Challan print with the same row checks and comma-joined ids as Print_DelivaryChallan. It
        /// always uses rptInvoiceChallan.Rpt, and it passes the combo text as the report header.
        /// </summary>
        public void Print_Challan()
        {
            int jj, intTotalRecs, intIndex;
            intTotalRecs = dataGridView1.Rows.Count - 1;
            intIndex = 0;
            List<long> myIds = new List<long>();
            string ids = "";

            for (jj = 0; jj < intTotalRecs; jj++)
            {
                long intId = 0;
                if (Convert.ToBoolean(dataGridView1[0, jj].Value) == true)
                {
                    if (dataGridView1.Rows[jj].Visible == true)
                    {
                        // A checked, visible row with column 5 missing or set to "reference"
                        // cancels the whole print.
                        if (dataGridView1[5, jj].Value != null && dataGridView1[5, jj].Value.ToString() != "reference")
                        {
                            intId = Int64.Parse(dataGridView1["IM_Id", jj].Value.ToString());
                            ids = ids + intId.ToString() + ",";
                            intIndex = intIndex + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            if (intIndex == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ids = ids.Substring(0, ids.Length - 1);
            string withAddres = "N";
            if (ChkWithAddress.Checked == true) { withAddres = "Y"; } else { withAddres = "N"; }
            rptViewer objReport = new rptViewer();
            objReport.ReportName = "rptInvoiceChallan.Rpt";
            objReport.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false) { objReport.DirectPrint = "T"; }
            // This reads the MaxCounter key, not MaxCounter1 as the packing slip print does, with
            // the same default of "20".
            string maxcounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            List<AmisysItem> rptParameter = new List<AmisysItem>();
            rptParameter.Add(new AmisysItem("HeaderVisible", 0, withAddres, 0));
            rptParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            rptParameter.Add(new AmisysItem("DMFactor", 0, maxcounter, 0));
            rptParameter.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            rptParameter.Add(new AmisysItem("strIds1", 0, ids, 0));
            objReport.ParameterList = rptParameter;
            objReport.Show();
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections. It then puts a new
        /// instance of this form into Program.frmZGInvoiceList, so that reference no longer points
        /// to the closed form.
        /// </summary>
        private void frmGInvoiceGARRERELList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceGARRERELList();
        }

        /// <summary>
        /// Reports through the ref parameters whether zero, one, or more than one row is checked.
        /// Scanning stops at the second checked row, so intSelRecs is never above 2. intID and the
        /// intRow field hold the last checked row that was reached.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intTotalRecs;
                intTotalRecs = dataGridView1.Rows.Count;
                // intSelRecs is reset, but intID is not. With no checked rows, intID keeps the
                // value the caller passed in.
                intSelRecs = 0;
                for (int jj = 0; jj < intTotalRecs - 1; jj++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, jj].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", jj].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = jj;
                        // For example, with rows 2, 4 and 7 checked, the loop stops at row 4 with
                        // intSelRecs 2, intID taken from row 4, and intRow set to 4.
                        if (intSelRecs > 1) break;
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
        /// Prints the checked invoices on rptGInvoiceHDReport.rpt without asking for invoice types.
        /// It fixes the type id string to "1", and it offers email, WhatsApp PDF or viewer output.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int jj, intTotalRecs, intIndex;
            intTotalRecs = dataGridView1.Rows.Count - 1;
            intIndex = 0;
            long[] ids = new long[intTotalRecs];
            long intId;
            List<long> myIds = new List<long>();
            string ids1 = "", ids2 = "";
            for (jj = 0; jj < intTotalRecs; jj++)
            {
                intId = 0;
                if (Convert.ToBoolean(dataGridView1[0, jj].Value) == true)
                {
                    intId = long.Parse(dataGridView1["IM_Id", jj].Value.ToString());
                    ids[intIndex] = intId;
                    // Ids are gathered both into the array and into the comma-joined ids1. Only
                    // ids1 reaches the report, as strIds1.
                    ids1 = ids1 + intId.ToString() + ",";
                    intIndex = intIndex + 1;
                }
            }
            if (intIndex <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ids1 = ids1.Substring(0, ids1.Length - 1);

            int cnt;
            cnt = 1;
            long[] intInvType = new long[cnt];
            intInvType[0] = 1;
            // Type id "1" is passed to the report as strIds2 in place of a dialog selection.
            ids2 = "1";

            string withAddres = "N";
            if (ChkWithAddress.Checked == true) { withAddres = "Y"; } else { withAddres = "N"; }
            rptViewer objReport = new rptViewer();
            objReport.ReportName = "rptGInvoiceHDReport.rpt";
            objReport.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false) { objReport.DirectPrint = "T"; }
            string maxcounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> rptParameter = new List<AmisysItem>();
            rptParameter.Add(new AmisysItem("HeaderVisible", 0, withAddres, 0));
            rptParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            rptParameter.Add(new AmisysItem("DMFactor", 0, maxcounter, 0));
            rptParameter.Add(new AmisysItem("strIds1", 0, ids1, 0));
            rptParameter.Add(new AmisysItem("strIds2", 0, ids2, 0));
            rptParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            objReport.ParameterList = rptParameter;
            // Email is tried first, then WhatsApp, then the viewer. There is no branch for the new
            // WhatsApp upload box here, so that box alone leads to the plain viewer.
            if (chkEmail.Checked)
            {
                objReport.blnmail = true;
                objReport.ToEmail = MailId;
                objReport.Load_Function();
            }
            else if (chkWhatsapp.Checked)
            {
                String fileName = "";
                SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
                SaveFileDialog1.Title = "Save PDF Files";

                if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Cancelling the save dialog sets FileName to an empty string before
                    // Load_Function runs.
                    fileName = SaveFileDialog1.FileName + ".pdf";
                }

                objReport.FileName = fileName;
                objReport.blnwhatapp = true;
                objReport.ToNumber = WhatsAppNo;
                objReport.Load_Function();
            }
            else
            {
                objReport.Show();
            }
        }

        /// <summary>
        /// Clicking the payment days box reloads the grid through Fill_InviceGridView, so the check
        /// box state takes effect on the listed rows.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
    }
}
