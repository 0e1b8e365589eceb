/*
 * Prints, emails or sends over WhatsApp the invoices, challans, packing slips and GST summaries
 * for the rows the user has ticked in dataGridView1. btnPrintNew_Click is the entry point for the
 * new print button. It checks the email and WhatsApp preconditions, stores the recipient in MailId
 * and WhatsAppNo, and then hands off to one print routine based on cmbPrintList.Text. Each routine
 * gathers IM_Id values from the ticked rows and builds an rptViewer with a report file, path and
 * AmisysItem parameter list. It then shows, emails or exports that viewer depending on
 * chkPrintPreview, chkEmail and chkWhatsapp.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderRetailList
    {
        /// <summary>
        /// Prints the ticked invoices through the report types picked in frmInvoiceMultiTypeNew,
        /// passing the ids as long arrays through intid and Rptid. It uses one viewer, or two
        /// viewers when the picker returns two different report names.
        /// </summary>
        public void Print_Invoice()
        {
            // The last grid row is never examined, because the loop stops one short of Rows.Count.
            int rowCount = dataGridView1.Rows.Count - 1;
            int selectedCount = 0;
            // The array is sized to the examined row count and filled from the front. Entries past
            // selectedCount stay 0; for example, 5 rows with 2 ticked gives {id1, id2, 0, 0, 0}.
            long[] invoiceIds = new long[rowCount];
            for (int row = 0; row < rowCount; row++)
            {
                long invoiceId = 0L;
                // Column 0 holds the tick box. Its value is converted with Convert.ToBoolean, so a
                // null cell counts as unticked.
                if (Convert.ToBoolean(dataGridView1[0, row].Value))
                {
                    invoiceId = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                    invoiceIds[selectedCount] = invoiceId;
                    selectedCount++;
                }
            }
            if (selectedCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // The picker is modal, so item, itemid and ReportNameInvoice are read only after
                // the user closes it. An empty item array means nothing was picked, and the method
                // returns without printing.
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew typeForm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                typeForm.ShowDialog();
                this.itemType = typeForm.item;
                this.ReportNameInvoice = typeForm.ReportNameInvoice;
                if (this.itemType.Length == 0)
                {
                    return;
                }
                // typeCount comes from item but indexes into itemid, so the split further down
                // expects itemid to have at least typeCount entries.
                int typeCount = this.itemType.Length;
                long[] reportIds = typeForm.itemid;
                // HeaderVisible is sent to the report as "Y" when ChkWithAddress is ticked and as
                // "N" otherwise.
                string headerVisible = "N";
                if (this.ChkWithAddress.Checked)
                {
                    headerVisible = "Y";
                }
                else
                {
                    headerVisible = "N";
                }
                ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer();
                viewer.ReportName = this.ReportNameInvoice[0].ToString() + ".rpt";
                // secondReportName falls back to the first name when the picker returns one name.
                // The equality test below then selects the single-viewer path for both a single
                // name and a repeated name.
                string secondReportName = this.ReportNameInvoice[0].ToString() + ".rpt";
                if (this.ReportNameInvoice.Length > 1)
                {
                    secondReportName = this.ReportNameInvoice[1].ToString() + ".rpt";
                }
                string dmFactor;
                List<AmisysItem> parameters;
                // Single-report path: one viewer gets every picked report id at once.
                if (secondReportName == viewer.ReportName)
                {
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    if (!this.chkPrintPreview.Checked)
                    {
                        // With preview off, DirectPrint "T" is set before Show so the viewer
                        // prints directly.
                        viewer.DirectPrint = "T";
                    }
                    // DMFactor is the MaxCounter1 key in the DBSalesGInvoiceList section of the
                    // company INI file, with "20" as the default when the key is missing.
                    dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    parameters = new List<AmisysItem>();
                    parameters.Add(new AmisysItem("HeaderVisible", 0L, headerVisible, 0.0));
                    parameters.Add(new AmisysItem("DMFactor", 0L, dmFactor, 0.0));
                    parameters.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0.0));
                    viewer.ParameterList = parameters;
                    viewer.intid = invoiceIds;
                    viewer.Rptid = reportIds;
                    viewer.Show();
                }
                else
                {
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    if (!this.chkPrintPreview.Checked)
                    {
                        viewer.DirectPrint = "T";
                    }
                    dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    parameters = new List<AmisysItem>();
                    parameters.Add(new AmisysItem("HeaderVisible", 0L, headerVisible, 0.0));
                    parameters.Add(new AmisysItem("DMFactor", 0L, dmFactor, 0.0));
                    parameters.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0.0));
                    viewer.ParameterList = parameters;
                    viewer.intid = invoiceIds;
                    long[] partIds = new long[1];
                    partIds[0] = reportIds[0];
                    viewer.Rptid = partIds;
                    viewer.Show();
                    // A new viewer is created for the second report, so the first one keeps its
                    // own settings after Show.
                    viewer = new ABM_6.Reports.Master.rptViewer();
                    viewer.ReportName = this.ReportNameInvoice[1].ToString() + ".rpt";
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    if (!this.chkPrintPreview.Checked)
                    {
                        viewer.DirectPrint = "T";
                    }
                    dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    parameters = new List<AmisysItem>();
                    parameters.Add(new AmisysItem("HeaderVisible", 0L, headerVisible, 0.0));
                    parameters.Add(new AmisysItem("DMFactor", 0L, dmFactor, 0.0));
                    parameters.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0.0));
                    viewer.ParameterList = parameters;
                    viewer.intid = invoiceIds;
                    // The second viewer's array holds typeCount - 1 ids, copied from index 1
                    // onward.
                    partIds = new long[typeCount - 1];
                    for (int index = 0; index < typeCount - 1; index++)
                    {
                        partIds[index] = reportIds[index + 1];
                    }
                    viewer.Rptid = partIds;
                    viewer.Show();
                }
            }
        }

        /// <summary>
        /// Like Print_Invoice, but the selected ids and the picker's type ids are sent to the
        /// report as comma-separated strings (strIds1, strIds2). The output goes by email, WhatsApp
        /// PDF or the viewer window depending on the check boxes. strFlag is the print-list text,
        /// such as "Invoice" or "Invoice2".
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int rowCount = dataGridView1.Rows.Count - 1;
            int selectedCount = 0;
            string invoiceIds = "";
            string typeIds = "";
            string accountId = "";
            string whatsAppNumber = "";
            for (int row = 0; row < rowCount; row++)
            {
                long invoiceId = 0L;
                if (Convert.ToBoolean(dataGridView1[0, row].Value))
                {
                    invoiceId = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                    // Each id is followed by a comma. For example, ids 5 and 9 build "5,9,", and
                    // the Substring after the selection check trims this to "5,9".
                    invoiceIds = invoiceIds + invoiceId.ToString() + ",";
                    selectedCount++;
                }
            }
            if (selectedCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // This runs only when at least one row was ticked, so the string is never empty
                // when the last character is dropped.
                invoiceIds = invoiceIds.Substring(0, invoiceIds.Length - 1);
                // WhatsAppNo is set by btnPrintNew_Click. It stays empty when the ticked rows
                // belong to different customers.
                whatsAppNumber = WhatsAppNo;
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew typeForm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                typeForm.SectionName = "DBSalesGInvoiceList";
                // The picker gets "0" for "Invoice"; any other flag passes its last character, so
                // "Invoice3" becomes "3".
                if (strFlag == "Invoice")
                {
                    typeForm.InvoiceFlag = "0";
                }
                else
                {
                    typeForm.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                }
                typeForm.ShowDialog();
                this.itemType = typeForm.item;
                // Ids is the picker's type-id string, sent to the report as strIds2.
                typeIds = typeForm.Ids;
                this.ReportNameInvoice = typeForm.ReportNameInvoice;
                if (this.itemType.Length == 0)
                {
                    return;
                }
                string headerVisible = "N";
                if (this.ChkWithAddress.Checked)
                {
                    headerVisible = "Y";
                }
                else
                {
                    headerVisible = "N";
                }
                ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer();
                viewer.ReportName = this.ReportNameInvoice[0].ToString() + ".rpt";
                string secondReportName = this.ReportNameInvoice[0].ToString() + ".rpt";
                if (this.ReportNameInvoice.Length > 1)
                {
                    secondReportName = this.ReportNameInvoice[1].ToString() + ".rpt";
                }
                // The INI value is read once here for the single-report path. The two-report path
                // reads it again into fresh lists for each viewer.
                string dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> parameters = new List<AmisysItem>();
                string fileName;
                SaveFileDialog saveDialog;
                if (secondReportName == viewer.ReportName)
                {
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    if (!this.chkPrintPreview.Checked)
                    {
                        viewer.DirectPrint = "T";
                    }
                    parameters.Add(new AmisysItem("HeaderVisible", 0L, headerVisible, 0.0));
                    parameters.Add(new AmisysItem("strIds1", 0L, invoiceIds, 0.0));
                    parameters.Add(new AmisysItem("strIds2", 0L, typeIds, 0.0));
                    parameters.Add(new AmisysItem("DMFactor", 0L, dmFactor, 0.0));
                    parameters.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0.0));
                    // GST number and charges group come from Program.oGlobal. State and StateCode
                    // are passed as the fixed strings shown.
                    parameters.Add(new AmisysItem("strGSTNo", 0L, Program.oGlobal.GSTNo, 0.0));
                    parameters.Add(new AmisysItem("State", 0L, "Gujarat", 0.0));
                    parameters.Add(new AmisysItem("StateCode", 0L, "24", 0.0));
                    parameters.Add(new AmisysItem("ChargesGroup", 0L, Program.oGlobal.GSTChargesGroup.ToString(), 0.0));
                    viewer.ParameterList = parameters;
                    // Output priority is email first, then WhatsApp, then the on-screen viewer.
                    // Email and WhatsApp call Load_Function on the viewer instead of Show.
                    if (this.chkEmail.Checked)
                    {
                        viewer.blnmail = true;
                        // MailId is filled by btnPrintNew_Click from the customer's AD_Email
                        // before this method runs.
                        viewer.ToEmail = this.MailId;
                        viewer.Load_Function();
                    }
                    else if (this.chkWhatsapp.Checked)
                    {
                        fileName = "";
                        saveDialog = new SaveFileDialog();
                        saveDialog.Title = "Save PDF Files";
                        // If the save dialog is cancelled, nothing is exported or sent; ".pdf" is
                        // appended unless the chosen name already ends with it.
                        if (saveDialog.ShowDialog() == DialogResult.OK)
                        {
                            fileName = saveDialog.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveDialog.FileName : saveDialog.FileName + ".pdf";
                        }
                        else
                            return;
                        viewer.FileName = fileName;
                        viewer.blnwhatapp = true;
                        viewer.ToNumber = whatsAppNumber;
                        viewer.Load_Function();
                    }
                    else
                    {
                        viewer.Show();
                    }
                }
                else
                {
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    if (!this.chkPrintPreview.Checked)
                    {
                        viewer.DirectPrint = "T";
                    }
                    dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    parameters = new List<AmisysItem>();
                    parameters.Add(new AmisysItem("HeaderVisible", 0L, headerVisible, 0.0));
                    parameters.Add(new AmisysItem("strIds1", 0L, invoiceIds, 0.0));
                    parameters.Add(new AmisysItem("strIds2", 0L, typeIds, 0.0));
                    parameters.Add(new AmisysItem("DMFactor", 0L, dmFactor, 0.0));
                    parameters.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0.0));
                    parameters.Add(new AmisysItem("strGSTNo", 0L, Program.oGlobal.GSTNo, 0.0));
                    parameters.Add(new AmisysItem("State", 0L, "Gujarat", 0.0));
                    parameters.Add(new AmisysItem("StateCode", 0L, "24", 0.0));
                    parameters.Add(new AmisysItem("ChargesGroup", 0L, Program.oGlobal.GSTChargesGroup.ToString(), 0.0));
                    viewer.ParameterList = parameters;
                    if (this.chkEmail.Checked)
                    {
                        viewer.blnmail = true;
                        viewer.ToEmail = this.MailId;
                        viewer.Load_Function();
                    }
                    else if (this.chkWhatsapp.Checked)
                    {
                        fileName = "";
                        saveDialog = new SaveFileDialog();
                        saveDialog.Title = "Save PDF Files";
                        if (saveDialog.ShowDialog() == DialogResult.OK)
                        {
                            fileName = saveDialog.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveDialog.FileName : saveDialog.FileName + ".pdf";
                        }
                        else
                            return;
                        viewer.FileName = fileName;
                        viewer.blnwhatapp = true;
                        viewer.ToNumber = whatsAppNumber;
                        viewer.Load_Function();
                    }
                    else
                    {
                        viewer.Show();
                    }
                    // The second report always uses ReportNameInvoice[1], which exists here
                    // because the names differed.
                    viewer = new ABM_6.Reports.Master.rptViewer();
                    viewer.ReportName = this.ReportNameInvoice[1].ToString() + ".rpt";
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    if (!this.chkPrintPreview.Checked)
                    {
                        viewer.DirectPrint = "T";
                    }
                    dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    parameters = new List<AmisysItem>();
                    parameters.Add(new AmisysItem("HeaderVisible", 0L, headerVisible, 0.0));
                    parameters.Add(new AmisysItem("strIds1", 0L, invoiceIds, 0.0));
                    parameters.Add(new AmisysItem("strIds2", 0L, typeIds, 0.0));
                    parameters.Add(new AmisysItem("DMFactor", 0L, dmFactor, 0.0));
                    parameters.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0.0));
                    parameters.Add(new AmisysItem("strGSTNo", 0L, Program.oGlobal.GSTNo, 0.0));
                    parameters.Add(new AmisysItem("State", 0L, "Gujarat", 0.0));
                    parameters.Add(new AmisysItem("StateCode", 0L, "24", 0.0));
                    parameters.Add(new AmisysItem("ChargesGroup", 0L, Program.oGlobal.GSTChargesGroup.ToString(), 0.0));
                    viewer.ParameterList = parameters;
                    if (this.chkEmail.Checked)
                    {
                        viewer.blnmail = true;
                        viewer.ToEmail = this.MailId;
                        viewer.Load_Function();
                    }
                    else if (this.chkWhatsapp.Checked)
                    {
                        fileName = "";
                        saveDialog = new SaveFileDialog();
                        saveDialog.Title = "Save PDF Files";
                        if (saveDialog.ShowDialog() == DialogResult.OK)
                        {
                            fileName = saveDialog.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveDialog.FileName : saveDialog.FileName + ".pdf";
                        }
                        else
                            return;
                        viewer.FileName = fileName;
                        viewer.blnwhatapp = true;
                        viewer.ToNumber = whatsAppNumber;
                        viewer.Load_Function();
                    }
                    else
                    {
                        viewer.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Prints a packing slip for the ticked, visible rows, sending their ids as one
        /// comma-separated strIds1 string. A single row that fails the column-5 check aborts the
        /// whole print.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int rowCount = dataGridView1.Rows.Count - 1;
            int selectedCount = 0;
            string invoiceIds = "";
            for (int row = 0; row < rowCount; row++)
            {
                long invoiceId = 0L;
                if (Convert.ToBoolean(dataGridView1[0, row].Value))
                {
                    // Hidden rows are skipped even when ticked, so filtered-out rows are never
                    // printed.
                    if (dataGridView1.Rows[row].Visible)
                    {
                        // Column 5 must be non-null and must not be "reference". Otherwise the
                        // user is warned and nothing prints, even if other rows were already
                        // gathered.
                        if (dataGridView1[5, row].Value != null && dataGridView1[5, row].Value.ToString() != "reference")
                        {
                            invoiceId = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                            invoiceIds = invoiceIds + invoiceId.ToString() + ",";
                            selectedCount++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (selectedCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                invoiceIds = invoiceIds.Substring(0, invoiceIds.Length - 1);
                string headerVisible = "N";
                if (this.ChkWithAddress.Checked)
                {
                    headerVisible = "Y";
                }
                else
                {
                    headerVisible = "N";
                }
                string header = "P A C K I N G   S L I P";
                ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer();
                // Only the exact text "Packing Slip-Double" picks the double report; every other
                // list text falls back to rptPackingSlip.Rpt.
                if (this.cmbPrintList.Text == "Packing Slip-Double")
                {
                    viewer.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    viewer.ReportName = "rptPackingSlip.Rpt";
                }
                viewer.ReportPath = Program.oGlobal.RptPath;
                if (!this.chkPrintPreview.Checked)
                {
                    viewer.DirectPrint = "T";
                }
                // DMFactor here comes from the ChallanList section, key MaxCounter1, defaulting to
                // "20".
                string dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> parameters = new List<AmisysItem>();
                parameters.Add(new AmisysItem("HeaderVisible", 0L, headerVisible, 0.0));
                parameters.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0.0));
                parameters.Add(new AmisysItem("DMFactor", 0L, dmFactor, 0.0));
                // The report header is the fixed spaced-out packing-slip title held in header.
                parameters.Add(new AmisysItem("Header", 0L, header, 0.0));
                parameters.Add(new AmisysItem("strIds1", 0L, invoiceIds, 0.0));
                viewer.ParameterList = parameters;
                // This routine has no WhatsApp branch: it either emails or shows the viewer.
                if (this.chkEmail.Checked)
                {
                    viewer.blnmail = true;
                    viewer.ToEmail = this.MailId;
                    viewer.Load_Function();
                }
                else
                {
                    viewer.Show();
                }
            }
        }

        /// <summary>
        /// Entry point of the print button. It checks the email and WhatsApp preconditions and
        /// stores the recipient, then routes to one routine based on cmbPrintList.Text. Any
        /// exception is shown to the user and written to the exception log.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // WhatsAppNo is cleared on every click, so a number from an earlier click never
                // carries over.
                WhatsAppNo = "";
                // The dashed entry works as a separator in the list and does nothing.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }
                int selectedCount;
                long customerId;
                int row;
                // Email requires every ticked row to share one customer, because a single address
                // is looked up for the whole batch. Export Invoices is excluded from this check.
                if (chkEmail.Checked && cmbPrintList.Text != "Export Invoices")
                {
                    selectedCount = 0;
                    customerId = 0L;
                    row = 0;
                    // This scan covers every row, including the last one that the print routines
                    // skip.
                    while (row < dataGridView1.Rows.Count)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, row].Value))
                        {
                            // The first ticked row fixes the customer that every later ticked row
                            // is compared against.
                            if (selectedCount == 0)
                            {
                                customerId = Convert.ToInt64(dataGridView1["IM_CustId", row].Value.ToString());
                            }

                            if (customerId != Convert.ToInt64(dataGridView1["IM_CustId", row].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }

                            selectedCount++;
                        }

                        row++;
                    }

                    if (selectedCount <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    DataTable dataTable = new DataTable();
                    // Loads the customer's account record into dataTable. An empty result makes
                    // Rows[0] throw, and the catch below reports the error.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(customerId, ref dataTable);
                    // This reads only the first account row. If AD_Email is blank, MailId is left
                    // empty, and the next check then blocks the send.
                    MailId = "";
                    if (dataTable.Rows[0]["AD_Email"] != null && dataTable.Rows[0]["AD_Email"].ToString() != "")
                    {
                        MailId = dataTable.Rows[0]["AD_Email"].ToString();
                    }

                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }

                // Unlike email, WhatsApp allows mixed customers. It only leaves WhatsAppNo empty,
                // which the print routines then pass on as the target number.
                bool differentCustomers = false;
                if (chkWhatsapp.Checked)
                {
                    selectedCount = 0;
                    customerId = 0L;
                    row = 0;
                    while (row < dataGridView1.Rows.Count)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, row].Value))
                        {
                            if (selectedCount == 0)
                            {
                                customerId = Convert.ToInt64(dataGridView1["IM_CustId", row].Value.ToString());
                            }

                            if (customerId != Convert.ToInt64(dataGridView1["IM_CustId", row].Value.ToString()))
                            {
                                differentCustomers = true;
                            }

                            selectedCount++;
                        }

                        row++;
                    }

                    if (selectedCount <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (!differentCustomers)
                    {
                        WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(customerId.ToString());
                    }
                }

                // E-way bill and e-invoice entries return right after their handler, so none of
                // the print routines below run for them.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF" || cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }

                if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel" || cmbPrintList.Text == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                    return;
                }

                // When both email and WhatsApp are ticked, both checks above run, but the print
                // routines then use email, because they test chkEmail first.
                string text = cmbPrintList.Text;
                if (text == "Invoice" || text == "Invoice1" || text == "Invoice2" || text == "Invoice3" || text == "Invoice4")
                {
                    // All five invoice entries go to Print_Invoice1, which turns the text into the
                    // picker's InvoiceFlag.
                    Print_Invoice1(text);
                }
                else if (text == "GST Summary" || text == "TCS Summary" || text == "GST Summary-HSNDetails" || text == "GST Summary-Details" || text == "CustWise GST Summary" || text == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                }
                else if (text == "Challan" || text == "E-WayBill-Transport" || text == "Challan Trasport" || text == "Challan-Double" || text == "Challan-Image" || text == "Challan-Double_Order" || text == "Packing Slip" || text == "Packing Slip-Double" || text == "Packing Slip-Triplicate" || text == "Transport" || text == "Transport Sticker")
                {
                    Print_DelivaryChallan_Double();
                }
                else if (text == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (text == "Export Invoices")
                {
                    Read_DataforUpload();
                }
                else
                {
                    Print_InvoiceListNew();
                }
            }
            catch (Exception ex)
            {
                // The log line holds the form name, the method name, the message and the source,
                // so logs from different handlers can be told apart.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints one of the GST or TCS summary reports for the ticked, visible rows over the
        /// amPeriod date range. Afterwards it clears every tick so the next selection starts empty.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string text = "";
                DateTime fromDate = amPeriod.FromDate;
                DateTime toDate = amPeriod.ToDate;
                int selectedCount = 0;
                string accountId = "";
                string whatsAppNumber = "";
                int row = 0;
                // This scan covers every row, not Rows.Count - 1 as in the invoice routines.
                while (row < dataGridView1.Rows.Count)
                {
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        long invoiceId = 0L;
                        if (dataGridView1.Rows[row].Visible)
                        {
                            invoiceId = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                            text = text + invoiceId + ",";
                            selectedCount++;
                        }
                    }

                    row++;
                }

                if (selectedCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The length guard is always true here, because at least one id was appended
                // before reaching this line.
                if (text.Length > 0)
                {
                    text = text.Substring(0, text.Length - 1);
                }

                whatsAppNumber = WhatsAppNo;
                string value = "Y";
                if (ChkWithAddress.Checked)
                {
                    value = "Y";
                }
                else
                {
                    value = "N";
                }

                ABM_6.Reports.Master.rptViewer rptViewer = new ABM_6.Reports.Master.rptViewer();
                // The report file follows the list text exactly. A text matching none of these
                // entries leaves ReportName unset.
                if (cmbPrintList.Text == "GST Summary")
                {
                    rptViewer.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    rptViewer.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    rptViewer.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    rptViewer.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    rptViewer.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    rptViewer.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    rptViewer.ReportName = "rptSalesGSTSummary1.rpt";
                }

                // Dates are formatted with ToShortDateString, which follows the current culture.
                // Header, FromDate and ToDate therefore share the same format.
                string value2 = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> list = new List<AmisysItem>();
                list.Add(new AmisysItem("HeaderVisible", 0L, value, 0.0));
                list.Add(new AmisysItem("strIds1", 0L, text, 0.0));
                list.Add(new AmisysItem("CurrentYear", 0L, Program.CurrentYear, 0.0));
                list.Add(new AmisysItem("Header", 0L, value2, 0.0));
                list.Add(new AmisysItem("FromDate", 0L, fromDate.ToShortDateString(), 0.0));
                list.Add(new AmisysItem("ToDate", 0L, toDate.ToShortDateString(), 0.0));
                // SubHeader carries the cmbRegisterd choice, or an empty string when "--ALL--" is
                // selected.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    list.Add(new AmisysItem("SubHeader", 0L, cmbRegisterd.Text.ToString(), 0.0));
                }
                else
                {
                    list.Add(new AmisysItem("SubHeader", 0L, "", 0.0));
                }

                rptViewer.ParameterList = list;
                // No DirectPrint is set in this routine, so the on-screen path always opens the
                // viewer.
                if (chkEmail.Checked)
                {
                    rptViewer.blnmail = true;
                    rptViewer.ToEmail = MailId;
                    rptViewer.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    string fileName = "";
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Title = "Save PDF Files";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        fileName = saveFileDialog.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog.FileName : saveFileDialog.FileName + ".pdf";
                    }
                    else
                        return;

                    rptViewer.FileName = fileName;
                    rptViewer.blnwhatapp = true;
                    rptViewer.ToNumber = whatsAppNumber;
                    rptViewer.Load_Function();
                }
                else
                {
                    rptViewer.Show();
                }

                // Clearing chkSelectAll before the per-row reset keeps the header box from showing
                // a stale ticked state.
                chkSelectAll.Checked = false;
                row = 0;
                while (row < dataGridView1.Rows.Count)
                {
                    // Each tick cell is reset to 0, which Convert.ToBoolean later reads as
                    // unticked.
                    dataGridView1[0, row].Value = 0;
                    row++;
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
        /// Prints rptInvoiceChallan.Rpt for the ticked, visible rows, with the same column-5 check
        /// as the packing slip. It always opens the viewer, with no email or WhatsApp option.
        /// </summary>
        public void Print_Challan()
        {
            int rowCount = dataGridView1.Rows.Count - 1;
            int selectedCount = 0;
            string invoiceIds = "";
            for (int row = 0; row < rowCount; row++)
            {
                long invoiceId = 0L;
                if (Convert.ToBoolean(dataGridView1[0, row].Value))
                {
                    if (dataGridView1.Rows[row].Visible)
                    {
                        if (dataGridView1[5, row].Value != null && dataGridView1[5, row].Value.ToString() != "reference")
                        {
                            invoiceId = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                            invoiceIds = invoiceIds + invoiceId.ToString() + ",";
                            selectedCount++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (selectedCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                invoiceIds = invoiceIds.Substring(0, invoiceIds.Length - 1);
                string headerVisible = "N";
                if (this.ChkWithAddress.Checked)
                {
                    headerVisible = "Y";
                }
                else
                {
                    headerVisible = "N";
                }
                ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer();
                viewer.ReportName = "rptInvoiceChallan.Rpt";
                viewer.ReportPath = Program.oGlobal.RptPath;
                if (!this.chkPrintPreview.Checked)
                {
                    viewer.DirectPrint = "T";
                }
                // This reads the key MaxCounter, not MaxCounter1 as the other routines do, from
                // the ChallanList section, defaulting to "20".
                string dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
                List<AmisysItem> parameters = new List<AmisysItem>();
                parameters.Add(new AmisysItem("HeaderVisible", 0L, headerVisible, 0.0));
                parameters.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0.0));
                parameters.Add(new AmisysItem("DMFactor", 0L, dmFactor, 0.0));
                // The report header is the current print-list text itself.
                parameters.Add(new AmisysItem("Header", 0L, this.cmbPrintList.Text, 0.0));
                parameters.Add(new AmisysItem("strIds1", 0L, invoiceIds, 0.0));
                viewer.ParameterList = parameters;
                viewer.Show();
            }
        }

        /// <summary>
        /// On close, the global selected customer, item, supplier and agent ids are reset to 0, and
        /// Program.frmZGInvoiceList is replaced with a new instance. The next use of that reference
        /// then gets a new form, not the closed one.
        /// </summary>
        private void frmGInvoiceDressOrderRetailList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0L;
            Program.oGlobal.SelectedItemId = 0L;
            Program.oGlobal.SelectedSupplierId = 0L;
            Program.oGlobal.SelectedAgentId = 0L;
            Program.frmZGInvoiceList = new frmGInvoiceDressOrderRetailList();
        }

        /// <summary>
        /// Counts ticked rows, scanning every row but the last and stopping once a second one is
        /// found. intSelRecs therefore ends as 0, 1 or 2, so a caller can test for exactly one
        /// selection.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                // intSelRecs is reset to 0, but intID is not. When nothing is ticked, intID keeps
                // whatever value the caller passed in.
                intSelRecs = 0;
                for (int row = 0; row < rowCount - 1; row++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                        intSelRecs++;
                        // intID and intRow hold the last ticked row seen. When the count reaches
                        // 2, they point to the second ticked row, not the first.
                        intRow = row;
                        if (intSelRecs > 1)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the ref values keep what was set before the failure. The error
                // is shown to the user and logged.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
