/*
 * Prints and sends sales invoices and related reports from the checked rows of the invoice list
 * grid. The print button handler checks the selection and looks up the customer's e-mail address
 * or WhatsApp number into the MailId and WhatsAppNo fields. It then dispatches on the print-list
 * combo text to a print method, which reads those fields. Each print method collects the IM_Id
 * values of the checked rows, builds a list of named report parameters and hands them to a
 * rptViewer, which shows, prints, e-mails or exports the report. Invoice printing asks a
 * type-selection dialog which reports and type ids to use, and splits the output across two
 * viewers when the dialog returns two different report names. Closing the form resets the global
 * selected ids and replaces the shared list form instance.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using ClassLibrary1;
using Newtonsoft.Json;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceMDSList : Form
    {

        #region Print Invoice

        /// <summary>
        /// Prints the checked invoices through the report or reports chosen in the type dialog,
        /// passing invoice ids and type ids as arrays rather than as comma-separated strings.
        /// </summary>
        public void Print_Invoice()
        {
            // The last grid row is left out of the scan, so with 5 rows only indexes 0 to 3 are
            // checked.
            int iRows = dataGridView1.Rows.Count - 1;
            int i1 = 0;
            // invoiceids is sized for every scanned row but filled from index 0 with checked ids
            // only, so the unused tail slots stay 0. With 4 scanned rows and rows 1 and 3 checked,
            // it ends as {id1, id3, 0, 0}, and the whole array goes to the viewer.
            long[] invoiceids = new long[iRows];
            List<long> invoiceidlist = new List<long>();
            for (int i = 0; i < iRows; i++)
            {

                long Id = 0;
                // Column 0 holds the selection check box; Convert.ToBoolean turns a null cell into
                // false, so untouched rows count as unchecked.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    invoiceids[i1] = Id;
                    i1++;

                }

            }
            // i1 counts the checked rows, so zero means nothing was selected and no dialog is
            // opened.
            if (i1 == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                string sInvOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew form_InvMulti = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                // The dialog is modal, so its item, ReportNameInvoice and itemid results are read
                // only after the user closes it.
                form_InvMulti.ShowDialog();

                itemType = form_InvMulti.item;
                ReportNameInvoice = form_InvMulti.ReportNameInvoice;
                // An empty item array means no report type was chosen, and the method stops
                // without printing.
                if (itemType.Length == 0) return;
                int len = itemType.Length;

                long[] rptid = new long[len];

                // rptid is replaced by the dialog's itemid array. The split below reads rptid[0]
                // and rptid[1] to rptid[len-1], so itemid must hold at least as many entries as
                // item.
                rptid = form_InvMulti.itemid;

                string header = "N";
                if (ChkWithAddress.Checked)
                {
                    header = "Y";
                }
                else
                {
                    header = "N";
                }
                ABM_6.Reports.Master.rptViewer Invoice = new ABM_6.Reports.Master.rptViewer();
                // The first report name always drives the first viewer.
                Invoice.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                string AExportTemp = ReportNameInvoice[0].ToString() + ".rpt";
                // AExportTemp stays equal to the first name unless a second, different name
                // exists. Equality therefore means one report covers all chosen types, and
                // inequality means a second viewer is needed.
                if (ReportNameInvoice.Length > 1)
                {
                    AExportTemp = ReportNameInvoice[1].ToString() + ".rpt";
                }



                if (AExportTemp == Invoice.ReportName)
                {
                    Invoice.ReportPath = Program.oGlobal.RptPath;
                    // DirectPrint is set to "T" only when preview is unchecked; otherwise the
                    // viewer keeps its own default.
                    if (!chkPrintPreview.Checked)
                    {
                        Invoice.DirectPrint = "T";
                    }
                    // DMFactor comes from the MaxCounter1 key of the DBSalesGInvoiceList section
                    // of the company INI file, with "20" as the fallback when the key is missing.
                    String DM_Factor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    // Report parameters are matched by name, so HeaderVisible carries "Y" or "N"
                    // from the with-address box and FooterName carries the company name.
                    List<Weldano.AmisysItem> param = new List<Weldano.AmisysItem>();

                    param.Add(new Weldano.AmisysItem("HeaderVisible", 0, header, 0));
                    param.Add(new Weldano.AmisysItem("DMFactor", 0, DM_Factor, 0));
                    param.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));

                    Invoice.ParameterList = param;
                    Invoice.intid = invoiceids;
                    // In the single-report case the viewer receives every type id the dialog
                    // returned.
                    Invoice.Rptid = rptid;
                    Invoice.Show();
                }
                else
                {
                   
                    Invoice.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        Invoice.DirectPrint = "T";
                    }
                    String DM_Factor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    List<Weldano.AmisysItem> param = new List<Weldano.AmisysItem>();

                    param.Add(new Weldano.AmisysItem("HeaderVisible", 0, header, 0));
                    param.Add(new Weldano.AmisysItem("DMFactor", 0, DM_Factor, 0));
                    param.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));

                    Invoice.ParameterList = param;
                    Invoice.intid = invoiceids;

                    // The split gives the first report only the first type id. With rptid {7, 8,
                    // 9} and names {A, B}, report A gets {7} and report B gets {8, 9}.
                    long[] rptarray = new long[1];
                    rptarray[0] = rptid[0];
                    Invoice.Rptid = rptarray;
                    Invoice.Show();


                    // A fresh viewer is created for the second report because the first one has
                    // already been shown with its own settings.
                    Invoice = new ABM_6.Reports.Master.rptViewer();
                    Invoice.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    Invoice.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        Invoice.DirectPrint = "T";
                    }
                    DM_Factor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    param = new List<Weldano.AmisysItem>();

                    param.Add(new Weldano.AmisysItem("HeaderVisible", 0, header, 0));
                    param.Add(new Weldano.AmisysItem("DMFactor", 0, DM_Factor, 0));
                    param.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));

                    Invoice.ParameterList = param;
                    Invoice.intid = invoiceids;

                    // rptarray holds len - 1 entries, which are the type ids after the first.
                    rptarray = new long[len - 1];                    
                    for (int k = 0; k < len - 1; k++)
                    {
                        rptarray[k] = rptid[k + 1];
                    }
                    Invoice.Rptid = rptarray;
                    Invoice.Show();
                }
            }

        }
        /// <summary>
        /// Prints the selected invoices through the report chosen in the type dialog, passing
        /// invoice ids and type ids as comma-separated strings. It routes each output to e-mail,
        /// WhatsApp, the newer WhatsApp upload or the screen. strFlag is the print-list text, such
        /// as "Invoice" or "Invoice3".
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int iRows = dataGridView1.Rows.Count - 1;
            int i1 = 0;
            string SelIds = "";
            string TypeIds = "";
            List<long> invoiceidlist = new List<long>();
            for (int i = 0; i < iRows; i++)
            {

                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Ids are appended with a trailing comma; for ids 12 and 15 SelIds becomes
                    // "12,15,".
                    SelIds = SelIds + Id.ToString() + ",";
                    i1++;
                }

            }
            if (i1 == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // The trailing comma is removed, so "12,15," becomes "12,15". This runs only when
                // i1 is positive, so the string is never empty here.
                SelIds = SelIds.Substring(0, SelIds.Length - 1);
                string sInvOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew form_InvMulti = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                // The dialog is given the same INI section name that this form reads its own
                // settings from.
                form_InvMulti.SectionName = "DBSalesGInvoiceList";
                // strFlag "Invoice" maps to flag "0"; any other value passes its last character,
                // so "Invoice3" yields "3" and "Invoice1" yields "1".
                if (strFlag == "Invoice") { form_InvMulti.InvoiceFlag = "0"; } else { form_InvMulti.InvoiceFlag = strFlag.Substring(strFlag.Length - 1); }
                form_InvMulti.ShowDialog();

                itemType = form_InvMulti.item;
                // TypeIds is the dialog's Ids string and reaches the report as strIds2, alongside
                // the invoice ids in strIds1.
                TypeIds = form_InvMulti.Ids;

                ReportNameInvoice = form_InvMulti.ReportNameInvoice;
                if (itemType.Length == 0) return;
                int len = itemType.Length;

                string header = "N";
                if (ChkWithAddress.Checked)
                {
                    header = "Y";
                }
                else
                {
                    header = "N";
                }
                ABM_6.Reports.Master.rptViewer Invoice = new ABM_6.Reports.Master.rptViewer();
                Invoice.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                string AExportTemp = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    AExportTemp = ReportNameInvoice[1].ToString() + ".rpt";
                }

                // DM_Factor is read once here for the single-report path; the split path reads the
                // same key again.
                string DM_Factor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<Weldano.AmisysItem> param = new List<Weldano.AmisysItem>();
                // True when the dialog returned one report name or two identical ones.
                if (AExportTemp == Invoice.ReportName)
                {
                    Invoice.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        Invoice.DirectPrint = "T";
                    }

                    param.Add(new Weldano.AmisysItem("HeaderVisible", 0, header, 0));
                    param.Add(new Weldano.AmisysItem("strIds1", 0, SelIds, 0));
                    param.Add(new Weldano.AmisysItem("strIds2", 0, TypeIds, 0));
                    param.Add(new Weldano.AmisysItem("DMFactor", 0, DM_Factor, 0));
                    param.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    // GST number and charges group come from the global settings, while State and
                    // StateCode are fixed literals for every invoice.
                    param.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    param.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    param.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    param.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    Invoice.ParameterList = param;

                    // The delivery checks run in order, so e-mail wins over both WhatsApp options,
                    // and the first WhatsApp option wins over the newer one when several boxes are
                    // ticked.
                    if (chkEmail.Checked)
                    {
                        Invoice.blnmail = true;
                        // MailId was filled by btnPrintNew_Click from the customer's account
                        // before this method ran.
                        Invoice.ToEmail = MailId;
                        Invoice.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        string FileToUpload = "";
                        SaveFileDialog oDialog = new SaveFileDialog();
                        oDialog.Title = "Save PDF Files";
                        // The chosen name gets ".pdf" appended, so "March" becomes "March.pdf".
                        if (oDialog.ShowDialog() == DialogResult.OK)
                        {
                            // When the save dialog is cancelled, nothing is loaded or sent.
                            FileToUpload = oDialog.FileName + ".pdf";
                        }
                        else
                        {
                            return;
                        }
                        // The viewer receives the target file, the WhatsApp flag and the number
                        // before Load_Function runs, so all three must be set first.
                        Invoice.FileName = FileToUpload;
                        Invoice.blnwhatapp = true;
                        Invoice.ToNumber = WhatsAppNo;
                        Invoice.Load_Function();
                    }
                    else if (chkwhatsappnew.Checked == true)
                    {
                        // The newer route sets both export and upload flags and clears blnwhatapp.
                        // The viewer's strAdress and strfileName are read only after Load_Function
                        // returns.
                        Invoice.ExportFlag = "T";
                        Invoice.UploadFlag = "T";
                        Invoice.blnwhatapp = false;
                        Invoice.Load_Function();
                         // The API call is skipped when no WhatsApp number was found, but the
                         // export and upload still happen.
                         if(!string.IsNullOrEmpty (WhatsAppNo))
                        {
                            Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", Invoice.strAdress, Invoice.strfileName);
                        }
                        
                    }
                    else
                    {
                        // With no delivery box ticked, the viewer is shown with the DirectPrint
                        // setting made above.
                        Invoice.Show();
                    }
                }
                else
                {

                    Invoice.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        Invoice.DirectPrint = "T";
                    }
                    DM_Factor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    param = new List<Weldano.AmisysItem>();
                    param.Add(new Weldano.AmisysItem("HeaderVisible", 0, header, 0));
                    param.Add(new Weldano.AmisysItem("strIds1", 0, SelIds, 0));
                    param.Add(new Weldano.AmisysItem("strIds2", 0, TypeIds, 0));
                    param.Add(new Weldano.AmisysItem("DMFactor", 0, DM_Factor, 0));
                    param.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    param.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    param.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    param.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    param.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    Invoice.ParameterList = param;

                    if (chkEmail.Checked)
                    {
                        Invoice.blnmail = true;
                        Invoice.ToEmail = MailId;
                        Invoice.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {

                        string FileToUpload = "";
                        SaveFileDialog oDialog = new SaveFileDialog();
                        oDialog.Title = "Save PDF Files";
                        if (oDialog.ShowDialog() == DialogResult.OK)
                        {
                            FileToUpload = oDialog.FileName + ".pdf";
                        }
                        else
                        {
                            // Cancelling the save dialog here returns before the second report is
                            // built, so nothing from this print is sent.
                            return;
                        }
                        Invoice.FileName = FileToUpload;
                        Invoice.blnwhatapp = true;
                        Invoice.ToNumber = WhatsAppNo;
                        Invoice.Load_Function();
                    }
                    else if (chkwhatsappnew.Checked == true)
                    {
                        Invoice.ExportFlag = "T";
                        Invoice.UploadFlag = "T";
                        Invoice.blnwhatapp = false;
                        Invoice.Load_Function();
                        if (!string.IsNullOrEmpty(WhatsAppNo))
                        {
                            Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", Invoice.strAdress, Invoice.strfileName);
                        }
                    }
                    else
                    {
                        Invoice.Show();
                    }

                   
                    // The second report repeats the delivery route, so e-mail, WhatsApp or
                    // new-WhatsApp sends two separate outputs.
                    Invoice = new ABM_6.Reports.Master.rptViewer();
                    // The second report name is read only on this path, where the two names
                    // differ, so index 1 exists.
                    Invoice.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    Invoice.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        Invoice.DirectPrint = "T";
                    }
                    DM_Factor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");


                    param = new List<Weldano.AmisysItem>();

                    param.Add(new Weldano.AmisysItem("HeaderVisible", 0, header, 0));
                    param.Add(new Weldano.AmisysItem("strIds1", 0, SelIds, 0));
                    param.Add(new Weldano.AmisysItem("strIds2", 0, TypeIds, 0));
                    param.Add(new Weldano.AmisysItem("DMFactor", 0, DM_Factor, 0));
                    param.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    param.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    param.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    param.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    param.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    Invoice.ParameterList = param;

                    if (chkEmail.Checked)
                    {
                        Invoice.blnmail = true;
                        Invoice.ToEmail = MailId;
                        Invoice.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {

                        string FileToUpload = "";
                        SaveFileDialog oDialog = new SaveFileDialog();
                        oDialog.Title = "Save PDF Files";
                        if (oDialog.ShowDialog() == DialogResult.OK)
                        {
                            FileToUpload = oDialog.FileName + ".pdf";
                        }
                        else
                        {
                            // A cancel at this point returns after the first report has already
                            // been delivered.
                            return;
                        }
                        Invoice.FileName = FileToUpload;
                        Invoice.blnwhatapp = true;
                        Invoice.ToNumber = WhatsAppNo;
                        Invoice.Load_Function();
                    }
                    else if (chkwhatsappnew.Checked == true)
                    {
                        Invoice.ExportFlag = "T";
                        Invoice.UploadFlag = "T";
                        Invoice.blnwhatapp = false;
                        Invoice.Load_Function();
                        if (!string.IsNullOrEmpty(WhatsAppNo))
                        {
                            Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", Invoice.strAdress, Invoice.strfileName);
                        }
                    }
                    else
                    {
                        Invoice.Show();
                    }
                }
            }

        }
        /// <summary>
        /// Prints the checked, visible invoices on the fixed rptInvoice1 report, with ids as a
        /// comma-separated string. It offers no e-mail or WhatsApp route.
        /// </summary>
        public void Print_Invoice2()
        {
            int iRows = dataGridView1.Rows.Count - 1;
            int i1 = 0;
            List<long> invoiceidlist = new List<long>();
            string invids = "";
            for (int i = 0; i < iRows; i++)
            {

                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // Hidden rows are skipped even when checked, so a filtered-out row never
                    // reaches the report.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Column 5 must hold a value other than "reference". A checked visible row
                        // with a null or "reference" value aborts the whole print before any
                        // report is built.
                        if ((dataGridView1[5, i].Value != null) && ((dataGridView1[5, i].Value.ToString()) != "reference"))
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            invids = invids + Id.ToString() + ",";
                            i1++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                    }


                }

            }
            if (i1 == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Drops the trailing comma left by the loop; i1 is positive here, so at least one
                // id precedes it.
                invids = invids.Substring(0, invids.Length - 1);
                string header = "N";
                if (ChkWithAddress.Checked)
                {
                    header = "Y";
                }
                else
                {
                    header = "N";
                }
                ABM_6.Reports.Master.rptViewer Invoice = new ABM_6.Reports.Master.rptViewer();
                Invoice.ReportName = "rptInvoice1.Rpt";

                Invoice.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    Invoice.DirectPrint = "T";
                }
                // This report reads its DMFactor from MaxCounter2, not MaxCounter1, in the same
                // INI section.
                String DM_Factor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter2", "20");

                List<Weldano.AmisysItem> param = new List<Weldano.AmisysItem>();

                param.Add(new Weldano.AmisysItem("HeaderVisible", 0, header, 0));
                param.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                param.Add(new Weldano.AmisysItem("DMFactor", 0, DM_Factor, 0));
                param.Add(new Weldano.AmisysItem("strIds1", 0, invids, 0));


                Invoice.ParameterList = param;

                Invoice.Show();


            }

        }
        /// <summary>
        /// Checks the selection for the chosen delivery route, fills MailId or WhatsAppNo, and
        /// hands off to the print or generation method that matches cmbPrintList.Text.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The dashed entry works as a separator in the list and does nothing when chosen.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }
                int selectrecords;
                long customerid;
                // The e-mail check is skipped for "Export Invoices", so that choice goes ahead
                // without a single-customer selection or an address.
                if (chkEmail.Checked == true && cmbPrintList.Text != "Export Invoices")
                {
                    selectrecords = 0;
                    customerid = 0;
                    // This scan covers every grid row including the last, unlike the print
                    // methods, which stop one row short.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // The first checked row fixes the customer, and any later checked row
                            // with another IM_CustId stops the print. With rows for customers 4, 4
                            // and 9 checked, the third row triggers the warning.
                            if (selectrecords == 0)
                            {
                                customerid = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (customerid != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            selectrecords++;
                        }
                    }
                    if (selectrecords <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    DataTable dtEmail = new DataTable();
                    // The customer account is read into dtEmail by reference, and only the
                    // AD_Email of its first row is used.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(customerid, ref dtEmail);
                    MailId = "";
                    if (dtEmail.Rows[0]["AD_Email"] != null && dtEmail.Rows[0]["AD_Email"].ToString() != "")
                    {
                        MailId = dtEmail.Rows[0]["AD_Email"].ToString();
                    }
                    // MailId is cleared before the lookup, so a customer with no address stops
                    // here.
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }
                // WhatsApp checking runs apart from the e-mail block, so ticking both boxes
                // applies both checks and fills both MailId and WhatsAppNo.
                if (chkWhatsapp.Checked == true ||chkwhatsappnew.Checked == true)
                {
                    selectrecords = 0;
                    customerid = 0;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (selectrecords == 0)
                            {
                                customerid = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (customerid != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            selectrecords++;
                        }
                    }
                    if (selectrecords <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // WhatsAppNo is looked up by the customer id as text. The newer WhatsApp route
                    // checks it for an empty value before calling the API.
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(customerid.ToString());
                }
                string selInvoices = cmbPrintList.Text.ToString();
                // E-invoice and e-way bill actions return right after their generation call, but
                // only once the delivery checks above have passed.
                if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel" || cmbPrintList.Text == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                    return;
                }
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF" || cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print" )
                {
                    Generate_EwayBill();
                    return;
                }
                // All five invoice variants share Print_Invoice1, which derives the type flag from
                // the text itself.
                if (selInvoices == "Invoice" || selInvoices == "Invoice1" || selInvoices == "Invoice2" || selInvoices == "Invoice3" || selInvoices== "Invoice4")
                {
                    Print_Invoice1(selInvoices);
                   
                }
                else if (selInvoices == "GST Summary" || selInvoices == "TCS Summary" || selInvoices == "GST Summary-HSNDetails" || selInvoices == "GST Summary-Details" || selInvoices == "CustWise GST Summary" || selInvoices == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (selInvoices == "Delivery Challan New" || selInvoices == "Packing Slip New")
                {
                    Print_DelivaryChallan();
                }
                else if(selInvoices== "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {
                    // Any other text, including "Export Invoices", falls through to
                    // Print_InvoiceListNew.
                    Print_InvoiceListNew();
                }
               
            }
            catch (Exception exc)
            {
                // The log line names this form and this method. It is shown to the user and
                // written to the exception log, so an exception thrown while printing does not
                // leave the click handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Prints a GST or TCS summary over the checked visible invoices for the period in
        /// amPeriod. It chooses the report file from the print-list text, then clears every
        /// selection box.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds1 = "";
                int intRows = dataGridView1.Rows.Count - 1;
                DateTime fromDate = amPeriod.FromDate;
                DateTime toDate = amPeriod.ToDate;

                int i1 = 0;
                // Unlike the invoice methods, this loop scans every row, and it counts only rows
                // that are both visible and checked.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[j].Visible)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            strIds1 = strIds1 + Id.ToString() + ",";
                            i1++;
                        }
                    }
                }
                if (i1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }

                string header = "Y";
                if (ChkWithAddress.Checked)
                {
                    header = "Y";
                }
                else
                {
                    header = "N";
                }
                ABM_6.Reports.Master.rptViewer Invoice = new ABM_6.Reports.Master.rptViewer();

                // The combo text picks the report file; the customer-wise variants use the report
                // names ending in _Cust.
                if (cmbPrintList.Text == "GST Summary")
                {
                    Invoice.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    Invoice.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    Invoice.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    Invoice.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    Invoice.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    Invoice.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    Invoice.ReportName = "rptSalesGSTSummary1.rpt";
                }
                // The period heading joins both dates in the current culture's short date format,
                // as do the FromDate and ToDate parameters.
                string Header = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();

                Invoice.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> param = new List<Weldano.AmisysItem>();
                param.Add(new Weldano.AmisysItem("HeaderVisible", 0, header, 0));
                param.Add(new Weldano.AmisysItem("strIds1", 0, strIds1, 0));
                param.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                param.Add(new Weldano.AmisysItem("Header", 0, Header, 0));
                param.Add(new Weldano.AmisysItem("FromDate", 0, fromDate.ToShortDateString(), 0));
                param.Add(new Weldano.AmisysItem("ToDate", 0, toDate.ToShortDateString(), 0));
                // SubHeader carries the registration filter text, or an empty string when the
                // filter is "--ALL--".
                if (cmbRegisterd.Text != "--ALL--")
                {
                    param.Add(new Weldano.AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    param.Add(new Weldano.AmisysItem("SubHeader", 0, "", 0));
                }
                Invoice.ParameterList = param;

                // chkPrintPreview is not consulted here, so no DirectPrint flag is set for
                // summaries.
                if (chkEmail.Checked)
                {
                    Invoice.blnmail = true;
                    Invoice.ToEmail = MailId;
                    Invoice.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {

                    string FileToUpload = "";
                    SaveFileDialog oDialog = new SaveFileDialog();
                    oDialog.Title = "Save PDF Files";
                    if (oDialog.ShowDialog() == DialogResult.OK)
                    {
                        FileToUpload = oDialog.FileName + ".pdf";
                    }
                    Invoice.FileName = FileToUpload;
                    Invoice.blnwhatapp = true;
                    Invoice.ToNumber = WhatsAppNo;
                    Invoice.Load_Function();
                }
                else
                {
                    Invoice.Show();
                }
                // After the report is handed off, select-all is unticked and each row's check cell
                // is set to 0, so the next print starts with no selection. This runs only when no
                // exception occurred.
                chkSelectAll.Checked = false;
                for (int r = 0; r < dataGridView1.Rows.Count; r++)
                {
                    dataGridView1[0, r].Value = 0;
                }
            } catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Prints the checked visible invoices as a challan on rptInvoiceChallan, with the same
        /// column 5 rule as Print_Invoice2.
        /// </summary>
        public void Print_Challan()
        {

            int iRows = dataGridView1.Rows.Count - 1;
            int i1 = 0;
            List<long> invoiceidlist = new List<long>();
            string invids = "";
            for (int i = 0; i < iRows; i++)
            {

                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if ((dataGridView1[5, i].Value != null) && ((dataGridView1[5, i].Value.ToString()) != "reference"))
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            invids = invids + Id.ToString() + ",";
                            i1++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                    }


                }

            }
            if (i1 == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                invids = invids.Substring(0, invids.Length - 1);
                string header = "N";
                if (ChkWithAddress.Checked)
                {
                    header = "Y";
                }
                else
                {
                    header = "N";
                }
                ABM_6.Reports.Master.rptViewer Invoice = new ABM_6.Reports.Master.rptViewer();
                Invoice.ReportName = "rptInvoiceChallan.Rpt";

                Invoice.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    Invoice.DirectPrint = "T";
                }
                // The challan reads MaxCounter from its own ChallanList section of the company INI
                // file.
                String DM_Factor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

                List<Weldano.AmisysItem> param = new List<Weldano.AmisysItem>();

                param.Add(new Weldano.AmisysItem("HeaderVisible", 0, header, 0));
                param.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                param.Add(new Weldano.AmisysItem("DMFactor", 0, DM_Factor, 0));
                // The print-list text becomes the report heading.
                param.Add(new Weldano.AmisysItem("Header", 0, cmbPrintList.Text, 0));
                param.Add(new Weldano.AmisysItem("strIds1", 0, invids, 0));


                Invoice.ParameterList = param;

                Invoice.Show();


            }

        }
        #endregion

        /// <summary>
        /// Resets the four global selected ids to 0 and replaces the shared list form with a new
        /// instance, so the next opening uses a new form rather than this closed one.
        /// </summary>
        private void frmGInvoiceMDSList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceMDSList();
        }
        /// <summary>
        /// Tells whether none, one or more than one invoice is checked, stopping at the second hit.
        /// intSelRecs ends as 0, 1 or 2, intID holds the id of the last row read and the intRow
        /// field holds its index. With rows 2, 5 and 7 checked, it returns 2 with the row 5 id and
        /// intRow 5. With none checked, intID and intRow keep their earlier values.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int iRows = dataGridView1.Rows.Count;

                intSelRecs = 0;
                // The last grid row is left out, matching the print methods' scan.
                for (int i = 0; i < iRows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1) return;
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #region Others

        /// <summary>
        /// Prints the checked invoices on rptInvoiceHDReport, with a fixed type id of "1" passed as
        /// strIds2.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int iRows = dataGridView1.Rows.Count - 1;
            int i1 = 0;
            long[] invoiceids = new long[iRows];
            List<long> invoiceidlist = new List<long>();
            string selids = "";
            string strType = "";
            for (int i = 0; i < iRows; i++)
            {

                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    invoiceids[i1] = Id;
                    selids = selids + Id.ToString() + ",";
                    i1++;
                }
            }
            if (i1 <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // The trailing comma is dropped; this branch runs only when at least one id was
                // added.
                selids = selids.Substring(0, selids.Length - 1);
                int len =1;
                long[] rptid = new long[len];

                // The type is fixed at 1 rather than chosen in the type dialog.
                rptid[0] = 1;
                strType = "1";
                string header = "N";
                if (ChkWithAddress.Checked)
                {
                    header = "Y";
                }
                else
                {
                    header = "N";
                }
                ABM_6.Reports.Master.rptViewer Invoice = new ABM_6.Reports.Master.rptViewer();
                Invoice.ReportName = "rptInvoiceHDReport.rpt";

                Invoice.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    Invoice.DirectPrint = "T";
                }
                String DM_Factor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<Weldano.AmisysItem> param = new List<Weldano.AmisysItem>();

                param.Add(new Weldano.AmisysItem("HeaderVisible", 0, header, 0));
                param.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                param.Add(new Weldano.AmisysItem("DMFactor", 0, DM_Factor, 0));
                // Invoice ids go to the report as one comma-separated string.
                param.Add(new Weldano.AmisysItem("strIds1", 0, selids, 0));
                param.Add(new Weldano.AmisysItem("strIds2", 0, strType, 0));

                Invoice.ParameterList = param;

                Invoice.Show();
            }

        }

        #endregion

        /// <summary>
        /// Refills the grid on each click of the payment-days box.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
    }
}
