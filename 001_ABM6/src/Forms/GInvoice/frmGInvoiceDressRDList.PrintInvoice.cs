/*
 * Handles the print button of an invoice list grid: the handler reads the chosen entry of
 * cmbPrintList, checks which rows are ticked, and hands off to a print method or to an e-way bill
 * or e-invoice portal method. Each method collects the IM_Id values of ticked rows in
 * dataGridView1 into a comma-separated string. It passes that string as a report parameter to a
 * Reports.Master.rptViewer, along with company values from Program.oGlobal and INI settings, or
 * passes it to Program.ObjInvoiceDL. The click handler fills the MailId and WhatsAppNo fields
 * before any print method reads them. Portal calls are followed by FillGV, which reloads the grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressRDList : Form
    {
        /// <summary>
        /// Prints the ticked invoices through a report-selection dialog. It builds the id list,
        /// shows frmInvoiceMultiTypeNew modally, and reads the item type, a second id list and the
        /// report names back from it. If the dialog returns a second report name, an invoice report
        /// and then an e-way bill report run one after the other, each with the same parameters.
        /// Otherwise only one report runs. Output goes by e-mail, by WhatsApp as a PDF, or to the
        /// viewer, checked in that order. Unlike the challan and portal methods, hidden rows are
        /// not filtered out here.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            // The loop bound is Rows.Count - 1, so the grid's last row is never examined.
            int iJ = dataGridView1.Rows.Count - 1;
            int iC = 0;
            string strGetIds = "";
            string strGetIds1 = "";
            List<long> strActualIds1 = new List<long>();

            for (int i = 0; i < iJ; i++)
            {
                long lId = 0;
                // Column 0 is the tick box. Convert.ToBoolean returns false for a null cell, so
                // rows that were never ticked are skipped without error.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // long.Parse throws if IM_Id holds text that is not a number. The click
                    // handler's catch reports it.
                    lId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Each id is followed by a comma. For ticked ids 12 and 15 the string becomes
                    // "12,15," until the trailing comma is removed below.
                    strGetIds = strGetIds + lId.ToString() + ","; // This information sent to Invoice 
                    iC = iC + 1;
                }
            }
            // With nothing ticked, only the warning is shown and no dialog or report opens.
            if (iC == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Removes the single trailing comma, so "12,15," becomes "12,15". This is safe
                // only because iC > 0 guarantees at least one id was appended.
                strGetIds = strGetIds.Substring(0, strGetIds.Length - 1);
                string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                // The dialog reads its settings from the section named below and reports its
                // choice back through the item, Ids and ReportNameInvoice properties read after
                // ShowDialog.
                Invoice.frmInvoiceMultiTypeNew ObjfrmInvoiceMultiType = new Invoice.frmInvoiceMultiTypeNew();

                ObjfrmInvoiceMultiType.SectionName = "DBSalesGInvoiceList";


                // The plain "Invoice" entry maps to flag "0". Any other entry passes its last
                // character, so "Invoice3" gives "3". The click handler only calls this method for
                // "Invoice" and "Invoice1" to "Invoice5".
                if (strFlag == "Invoice")
                {
                    ObjfrmInvoiceMultiType.InvoiceFlag = "0";
                }
                else
                {
                    ObjfrmInvoiceMultiType.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                }

                // ShowDialog blocks until the dialog closes, so the values read on the next lines
                // reflect the user's final choice.
                ObjfrmInvoiceMultiType.ShowDialog();

                // itemType and ReportNameInvoice are form fields, so they keep the dialog's last
                // result after this method returns.
                itemType = ObjfrmInvoiceMultiType.item;
                strGetIds1 = ObjfrmInvoiceMultiType.Ids;
                ReportNameInvoice = ObjfrmInvoiceMultiType.ReportNameInvoice;
                // An empty item from the dialog is taken as a cancel, and the method ends before
                // any report is built.
                if (itemType.Length == 0)
                {
                    return;
                }
                int t1 = itemType.Length;

                // "Y" or "N" is passed to the report as HeaderVisible and follows the With Address
                // box.
                string strHeader = "N";
                if (ChkWithAddress.Checked)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }

                Reports.Master.rptViewer rptInvoice = new Reports.Master.rptViewer();
                // The report file name is the first entry returned by the dialog with ".rpt"
                // appended.
                rptInvoice.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string ReportNameEwaybill = ReportNameInvoice[0].ToString() + ".rpt";
                // With only one entry, the e-way bill name equals the invoice name and the
                // comparison below takes the single-report branch. A second entry makes the names
                // differ, unless both entries are the same, and then both reports run.
                if (ReportNameInvoice.Length > 1)
                {
                    ReportNameEwaybill = ReportNameInvoice[1].ToString() + ".rpt";
                }
                // MaxCounter1 falls back to "20" when the INI has no value and is sent to the
                // report as DMFactor.
                string strMax1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> strParameter = new List<AmisysItem>();

                // Single-report branch: the names match, so one viewer prints once with the
                // parameters below.
                if (ReportNameEwaybill == rptInvoice.ReportName)
                {
                    rptInvoice.ReportPath = Program.oGlobal.RptPath;

                    // Without print preview, DirectPrint "T" is set on the viewer before it is
                    // loaded or shown.
                    if (!chkPrintPreview.Checked)
                    {
                        rptInvoice.DirectPrint = "T";
                    }

                    // Both ticked-row ids (strIds1) and the ids returned by the dialog (strIds2)
                    // are passed, so the report receives both lists.
                    strParameter.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                    strParameter.Add(new AmisysItem("strIds1", 0, strGetIds, 0));
                    strParameter.Add(new AmisysItem("strIds2", 0, strGetIds1, 0));
                    strParameter.Add(new AmisysItem("DMFactor", 0, strMax1, 0));
                    strParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    strParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    // State and StateCode are fixed literals here, not read from settings. They
                    // are the same in every report this method builds.
                    strParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    strParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                    strParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rptInvoice.ParameterList = strParameter;
                    // E-mail takes priority: if both e-mail and WhatsApp are ticked, only the
                    // e-mail path runs. MailId must already have been filled by the click handler.
                    if (chkEmail.Checked == true)
                    {
                        rptInvoice.blnmail = true;
                        rptInvoice.ToEmail = MailId;
                        rptInvoice.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        // WhatsApp delivery first asks where to save the PDF. WhatsAppNo comes
                        // from the click handler's customer lookup.
                        string fileName = "";
                        SaveFileDialog fileSave = new SaveFileDialog();
                        fileSave.Title = "Save PDF Files";
                        // If the save dialog is cancelled, nothing is produced or sent.
                        if (fileSave.ShowDialog() == DialogResult.OK)
                        {
                            // ".pdf" is appended only when the chosen name does not already end
                            // in it.
                            fileName = fileSave.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? fileSave.FileName : fileSave.FileName + ".pdf";
                        }
                        else
                        {
                            return;
                        }
                        rptInvoice.FileName = fileName;
                        rptInvoice.blnwhatapp = true;
                        rptInvoice.ToNumber = WhatsAppNo;
                        rptInvoice.Load_Function();
                    }
                    else
                    {
                        // With neither delivery box ticked, the viewer is shown normally, and
                        // DirectPrint decides whether it prints at once.
                        rptInvoice.Show();
                    }
                }
                else
                {
                    #region Invoice Rdlc Report
                    // Two-report branch: the invoice report runs first, then a new viewer is
                    // created for the e-way bill report.
                    rptInvoice.ReportPath = Program.oGlobal.RptPath;

                    if (!chkPrintPreview.Checked)
                    {
                        rptInvoice.DirectPrint = "T";
                    }
                    // MaxCounter1 is read again and a fresh parameter list is built, so this
                    // viewer does not share its list with any other.
                    strMax1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    strParameter = new List<AmisysItem>();
                    strParameter.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                    strParameter.Add(new AmisysItem("strIds1", 0, strGetIds, 0));
                    strParameter.Add(new AmisysItem("strIds2", 0, strGetIds1, 0));
                    strParameter.Add(new AmisysItem("DMFactor", 0, strMax1, 0));
                    strParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    strParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    strParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    strParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                    strParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rptInvoice.ParameterList = strParameter;
                    if (chkEmail.Checked == true)
                    {
                        rptInvoice.blnmail = true;
                        rptInvoice.ToEmail = MailId;
                        rptInvoice.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        string fileName = "";
                        SaveFileDialog fileSave = new SaveFileDialog();
                        fileSave.Title = "Save PDF Files";
                        if (fileSave.ShowDialog() == DialogResult.OK)
                        {
                            fileName = fileSave.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? fileSave.FileName : fileSave.FileName + ".pdf";
                        }
                        else
                        {
                            // Cancelling the save dialog here also skips the e-way bill report
                            // that would otherwise follow.
                            return;
                        }
                        rptInvoice.FileName = fileName;
                        rptInvoice.blnwhatapp = true;
                        rptInvoice.ToNumber = WhatsAppNo;
                        rptInvoice.Load_Function();
                    }
                    else
                    {
                        // Show is called on the invoice viewer before the e-way bill viewer is
                        // built.
                        rptInvoice.Show();
                    }
                    #endregion

                    #region Eway Bill Rdlc Report
                    // A second viewer instance is used so the first report's settings, such as its
                    // file name or mail flags, are not reused.
                    rptInvoice = new Reports.Master.rptViewer();
                    // This index exists only because this branch is reached when the dialog
                    // returned at least two report names.
                    rptInvoice.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    rptInvoice.ReportPath = Program.oGlobal.RptPath;

                    // The preview box applies to both reports equally.
                    if (!chkPrintPreview.Checked)
                    {
                        rptInvoice.DirectPrint = "T";
                    }
                    strMax1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    strParameter = new List<AmisysItem>();
                    strParameter.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                    strParameter.Add(new AmisysItem("strIds1", 0, strGetIds, 0));
                    strParameter.Add(new AmisysItem("strIds2", 0, strGetIds1, 0));
                    strParameter.Add(new AmisysItem("DMFactor", 0, strMax1, 0));
                    strParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    strParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    strParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    strParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                    strParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rptInvoice.ParameterList = strParameter;
                    if (chkEmail.Checked == true)
                    {
                        rptInvoice.blnmail = true;
                        rptInvoice.ToEmail = MailId;
                        rptInvoice.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        // With WhatsApp, the user picks a second file for the e-way bill, separate
                        // from the invoice PDF saved above.
                        string fileName = "";
                        SaveFileDialog fileSave = new SaveFileDialog();
                        fileSave.Title = "Save PDF Files";
                        if (fileSave.ShowDialog() == DialogResult.OK)
                        {
                            fileName = fileSave.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? fileSave.FileName : fileSave.FileName + ".pdf";
                        }
                        else
                        {
                            // Cancelling at this point stops only the e-way bill report. The
                            // invoice report has already been delivered.
                            return;
                        }
                        rptInvoice.FileName = fileName;
                        rptInvoice.blnwhatapp = true;
                        rptInvoice.ToNumber = WhatsAppNo;
                        rptInvoice.Load_Function();
                    }
                    else
                    {
                        // Without e-mail or WhatsApp, the two viewers are shown one after the
                        // other.
                        rptInvoice.Show();
                    }
                    #endregion
                }

            }
        }

        /// <summary>
        /// Prints a packing slip for the ticked, visible rows. It rejects the whole request if any
        /// such row has a null value or the text "reference" in column 5. It always shows the
        /// viewer and ignores the e-mail and WhatsApp boxes.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            // As in the invoice method, the last grid row is never examined.
            int iJ = dataGridView1.Rows.Count - 1;
            int iC = 0;
            List<long> strActualIds = new List<long>();
            string strGetIds = "";
            for (int i = 0; i < iJ; i++)
            {
                long lId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // Ticked rows hidden by a filter are ignored rather than printed.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Column 5 is read by position, not by name, so reordering the grid's
                        // columns changes what this check tests.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strGetIds = strGetIds + lId.ToString() + ",";
                            iC = iC + 1;
                        }
                        else
                        {
                            // One unprintable row stops the whole print. Rows collected before it
                            // are discarded and nothing is printed.
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (iC == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Removes the trailing comma. iC > 0 guarantees at least one id was appended.
                strGetIds = strGetIds.Substring(0, strGetIds.Length - 1);

                string strHeader = "N";
                if (ChkWithAddress.Checked)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }
                // The spaced heading text is passed to the report as its Header parameter.
                string strPackingHeader = "P A C K I N G   S L I P";

                Reports.Master.rptViewer rptChallan = new Reports.Master.rptViewer();
                // Only the exact text "Packing Slip-Double" selects the double layout. Every other
                // entry uses the single layout.
                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    rptChallan.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    rptChallan.ReportName = "rptPackingSlip.Rpt";
                }
                rptChallan.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    rptChallan.DirectPrint = "T";
                }
                // This method reads MaxCounter1 from the ChallanList INI section with default
                // "20", not from the invoice list section.
                string strMax1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> strParameter = new List<AmisysItem>();
                strParameter.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                strParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                strParameter.Add(new AmisysItem("DMFactor", 0, strMax1, 0));
                strParameter.Add(new AmisysItem("Header", 0, strPackingHeader, 0));
                strParameter.Add(new AmisysItem("strIds1", 0, strGetIds, 0));
                rptChallan.ParameterList = strParameter;
                rptChallan.Show();
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Generates, cancels or prints e-invoices for the ticked, visible rows, depending on the
        /// entry chosen in cmbPrintList. Each mode sorts the rows by whether an IRN is already
        /// stored. Generation skips rows that already have one, while cancel and print need one.
        /// The matching ids go to Program.ObjInvoiceDL or to Print_EwayBill_Einvoice.
        /// </summary>
        public void Generate_EInvoice()
        {
            int iC = 0;
            // Stops before touching the grid when the GST id setting is null or empty.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            string filename = Program.oGlobal.EwayPath;
            int iCount = 0;
            string strGetIdsPrint = "";
            string EwayBillNo = "";
            // Unlike the print methods, this loop covers every row up to Rows.Count.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                filename = Program.oGlobal.EwayPath;
                long lId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // ToString on these cells throws if a cell value is null. The exception
                        // reaches the click handler's catch.
                        string strInvId = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        EwayBillNo = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                        string FileName = strInvId + "_" + EwayBillNo;
                        filename = filename + FileName + ".pdf";
                        // Generate mode: a row that already has an IRN is unticked with a message,
                        // and the loop continues with the other rows.
                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            if (EwayBillNo != "")
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + strInvId + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                lId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strGetIdsPrint = strGetIdsPrint + lId.ToString() + ",";
                                iCount++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // Cancel mode: one ticked row without an IRN unticks that row and ends
                            // the method, so no cancellation is sent for any row.
                            if (EwayBillNo == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + strInvId + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            else
                            {
                                lId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strGetIdsPrint = strGetIdsPrint + lId.ToString() + ",";
                                iCount++;
                            }
                        }

                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // Print mode: rows without an IRN are unticked silently and left out
                            // of the print.
                            if (EwayBillNo == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                lId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strGetIdsPrint = strGetIdsPrint + lId.ToString() + ",";
                                iCount++;
                            }
                        }
                    }
                }
            }
            // Gen mode trims the trailing comma, or warns and stops when no row qualified, for
            // example when every ticked row already had an IRN.
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (strGetIdsPrint.Length > 0)
                {
                    strGetIdsPrint = strGetIdsPrint.Substring(0, strGetIdsPrint.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }
                // The portal call's return value decides whether the completion message is shown.
                // The grid is reloaded either way, so newly stored IRNs appear.
                iC = Program.ObjInvoiceDL.Generate_EInvoice_Http(strGetIdsPrint);
                FillGV(ObjInvoiceFilter);
                if (iC > 0)
                {
                    MessageBox.Show("E-Invoice Generation Process Completed");
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                // Cancel asks for confirmation before checking how many rows were selected, so the
                // count warning can appear after the user answers Yes.
                DialogResult form = MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (form == DialogResult.Yes)
                {
                    // Cancellation allows exactly one record. Two or more qualifying rows show a
                    // warning and send nothing.
                    if (iCount > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        if (strGetIdsPrint.Length > 0)
                        {
                            strGetIdsPrint = strGetIdsPrint.Substring(0, strGetIdsPrint.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }

                        // The single id is sent with type "I". The grid is then reloaded from
                        // ObjInvoiceFilter.
                        iC = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(strGetIdsPrint, "I");
                        FillGV(ObjInvoiceFilter);
                        if (iC > 0)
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
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {
                // Print mode returns silently when no ticked row had an IRN.
                if (strGetIdsPrint.Length > 0)
                {
                    strGetIdsPrint = strGetIdsPrint.Substring(0, strGetIdsPrint.Length - 1);
                }
                else
                {
                    return;
                }
                // Print_EwayBill_Einvoice picks rptEInvoicebill.rpt because the combo still reads
                // "E-Invoice-Print".
                Print_EwayBill_Einvoice(strGetIdsPrint, "0");
            }
        }

        /// <summary>
        /// Handles the e-way bill entries of cmbPrintList for the ticked, visible rows: generate,
        /// cancel, fetch the PDF, or print. Rows are sorted by whether IM_EwayBillNo is empty, and
        /// qualifying IM_Id values go to Program.ObjInvoiceDL or Print_EwayBill_Einvoice. Unlike
        /// e-invoice cancellation, cancelling here asks for no confirmation.
        /// </summary>
        public void Generate_EwayBill()
        {
            int iC = 0;
            // Checks the same GST id setting as the e-invoice method, with an e-way bill message.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            string filename = Program.oGlobal.EwayPath;
            int iCount = 0;
            string strGetIdsPrint = "";
            string EwayBillNo = "";
            // filename is reset at the start of each row so one row's name is not added onto the
            // previous one.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                filename = Program.oGlobal.EwayPath;
                long lId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        string strInvId = dataGridView1["IM_StrInvno", i].Value.ToString();
                        EwayBillNo = dataGridView1["IM_EwayBillNo", i].Value.ToString();
                        string FileName = strInvId + "_" + EwayBillNo;
                        // The PDF path is EwayPath followed directly by the invoice and bill
                        // numbers. With EwayPath P, invoice "A12" and bill "341", it is P +
                        // "A12_341.pdf", so EwayPath must end with a path separator for the file
                        // to be found.
                        filename = filename + FileName + ".pdf";
                        // Generate mode skips rows that already have a bill number, with a
                        // message, and keeps going.
                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {
                            if (EwayBillNo != "")
                            {
                                MessageBox.Show("E-WayBill already Generate for bill no : " + strInvId + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                lId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strGetIdsPrint = strGetIdsPrint + lId.ToString() + ",";
                                iCount++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            // One ticked row without a bill number unticks that row and ends the
                            // whole cancel.
                            if (EwayBillNo == "")
                            {
                                MessageBox.Show("E-WayBill not Generated for bill no : " + strInvId + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            else
                            {
                                lId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strGetIdsPrint = strGetIdsPrint + lId.ToString() + ",";
                                iCount++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {
                            // If the PDF for this row already exists, it is opened through the
                            // shell with its default program, and the row is not sent to the
                            // portal.
                            if (System.IO.File.Exists(filename))
                            {
                                System.Diagnostics.Process.Start(filename);
                            }
                            else
                            {
                                // A missing PDF is requested only for rows that have a bill
                                // number. Rows without one are unticked with a message.
                                if (EwayBillNo == "")
                                {
                                    MessageBox.Show("E-WayBill not Generate for bill no : " + strInvId + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                    dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    lId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strGetIdsPrint = strGetIdsPrint + lId.ToString() + ",";
                                    iCount++;
                                }
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            // Both print entries need a bill number. Rows without one are unticked
                            // silently.
                            if (EwayBillNo == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                lId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strGetIdsPrint = strGetIdsPrint + lId.ToString() + ",";
                                iCount++;
                            }
                        }
                    }
                }
            }
            // The id list is trimmed, or the user is warned and the method stops when nothing
            // qualified. Then the portal is called and the grid reloaded.
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (strGetIdsPrint.Length > 0)
                {
                    strGetIdsPrint = strGetIdsPrint.Substring(0, strGetIdsPrint.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }
                iC = Program.ObjInvoiceDL.Generate_EwayBill_Http(strGetIdsPrint);
                FillGV(ObjInvoiceFilter);
                if (iC > 0)
                {
                    MessageBox.Show("Done");
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {
                // Only one bill may be cancelled at a time.
                if (iCount > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
                else
                {
                    if (strGetIdsPrint.Length > 0)
                    {
                        strGetIdsPrint = strGetIdsPrint.Substring(0, strGetIdsPrint.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                    // EwayBillNo still holds the value from the last ticked, visible row. With
                    // exactly one qualifying row, that is the bill being cancelled.
                    iC = Program.ObjInvoiceDL.Cancel_EwayBill_Http(strGetIdsPrint, EwayBillNo);
                    FillGV(ObjInvoiceFilter);
                    if (iC > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                // Only rows whose PDF was not found on disk reach this list. If every PDF already
                // existed, the method returns after opening them.
                if (strGetIdsPrint.Length > 0)
                {
                    strGetIdsPrint = strGetIdsPrint.Substring(0, strGetIdsPrint.Length - 1);
                }
                else
                {
                    return;
                }

                // The grid is reloaded after the PDF request. The return value is not checked and
                // no message is shown.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(strGetIdsPrint);
                FillGV(ObjInvoiceFilter);
            }
            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (strGetIdsPrint.Length > 0)
                {
                    strGetIdsPrint = strGetIdsPrint.Substring(0, strGetIdsPrint.Length - 1);
                }
                else
                {
                    return;
                }
                // Print_EwayBill_Einvoice picks the ship-to layout when the combo reads
                // "E-WayBill(ShipTo)-Print", and the standard layout otherwise.
                Print_EwayBill_Einvoice(strGetIdsPrint, "0");
            }
        }
        /// <summary>
        /// Shows or e-mails the e-way bill or e-invoice report for a comma-separated id list. The
        /// layout is chosen from the current cmbPrintList text, so callers must leave the combo
        /// unchanged until this runs. The strtype argument is not read. DirectPrint is never set,
        /// so the preview box does not apply. A ticked WhatsApp box falls through to a normal Show.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            try
            {
                // rptEwaybill.rpt is the default. Any combo text other than the two below,
                // including "E-WayBill-Print", uses it.
                string ReportANME = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    ReportANME = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    ReportANME = "rptEInvoicebill.rpt";
                }
                Reports.Master.rptViewer rptViewerEwaybill = new Reports.Master.rptViewer();
                List<AmisysItem> strParameterChallan = new List<AmisysItem>();
                rptViewerEwaybill.ReportName = ReportANME;
                rptViewerEwaybill.ReportPath = Program.oGlobal.RptPath;
                // Place is built as City,State-Pincode from the firm settings. For example,
                // "CityA", "StateB" and "123456" give "CityA,StateB-123456".
                string PlaceCity = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                strParameterChallan.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                strParameterChallan.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                strParameterChallan.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                strParameterChallan.Add(new AmisysItem("Place", 0, PlaceCity, 0));
                rptViewerEwaybill.ParameterList = strParameterChallan;
                // The e-mail path needs MailId, which the click handler fills when the e-mail box
                // is ticked.
                if (chkEmail.Checked == true)
                {
                    rptViewerEwaybill.blnmail = true;
                    rptViewerEwaybill.ToEmail = MailId;
                    rptViewerEwaybill.Load_Function();
                }
                else
                {
                    rptViewerEwaybill.Show();
                }
            }
            catch (Exception err)
            {
                // Errors are shown to the user and written to the exception log with the form and
                // method name, and are not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Dispatches the print button by the text in cmbPrintList. Portal generation and
        /// cancellation run first and return. When the e-mail or WhatsApp box is ticked, the
        /// customer checks run next and fill MailId or WhatsAppNo. The remaining entries go to a
        /// print method. Any other text goes to Print_InvoiceListNew.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The separator line in the list is not an action.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }
                // Portal actions other than printing return before the e-mail and WhatsApp checks,
                // so those boxes have no effect on them. Print actions run after the e-mail check.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF")
                {
                    Generate_EwayBill();
                    return;
                }
                if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel")
                {
                    Generate_EInvoice();
                    return;
                }
                // E-mail needs every ticked row to belong to one customer. Hidden rows are counted
                // here, because there is no Visible check.
                if (chkEmail.Checked == true)
                {
                    int iC = 0;
                    long lCustid = 0;
                    // This loop includes the grid's last row, while Print_Invoice1 stops one row
                    // earlier.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // The first ticked row fixes the customer id, and each later ticked
                            // row is compared against it.
                            if (iC == 0)
                            {
                                lCustid = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (lCustid != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            iC = iC + 1;
                        }
                    }
                    // With no ticked rows, this check stops before the account is read.
                    if (iC <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                    System.Data.DataTable dt = new DataTable();
                    // dt.Rows[0] is read without checking the row count, so an account lookup that
                    // returns no rows throws. The catch below reports it.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(lCustid, ref dt);
                    MailId = "";
                    // MailId is cleared first, so an address from an earlier click is never reused
                    // for a customer with no address.
                    if (dt.Rows[0]["AD_Email"] != null && dt.Rows[0]["AD_Email"].ToString() != "")
                    {
                        MailId = dt.Rows[0]["AD_Email"].ToString();
                    }
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }
                // The e-way bill and e-invoice print entries run only after the e-mail check, so
                // Print_EwayBill_Einvoice can mail to MailId.
                if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }
                if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                    return;
                }
                // The WhatsApp check runs on the same rules as the e-mail check. Of the methods
                // here, only Print_Invoice1 uses the number for sending.
                if (chkWhatsapp.Checked == true)
                {
                    int iC = 0;
                    long lCustid = 0;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (iC == 0)
                            {
                                lCustid = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (lCustid != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            iC = iC + 1;
                        }
                    }
                    if (iC <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                    // WhatsAppNo is a form field read later by Print_Invoice1 when the WhatsApp
                    // box is ticked.
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(lCustid.ToString());
                }
                string strFlag = cmbPrintList.Text;
                // Only these six exact entries go to the multi-type invoice print. Print_Invoice1
                // turns the last character into the dialog's flag.
                if (strFlag == "Invoice" || strFlag == "Invoice1" || strFlag == "Invoice2" || strFlag == "Invoice3" || strFlag == "Invoice4" || strFlag == "Invoice5")
                {
                    Print_Invoice1(strFlag);
                }
                else if (strFlag == "GST Summary" || strFlag == "TCS Summary" || strFlag == "GST Summary-HSNDetails" || strFlag == "GST Summary-Details" || strFlag == "CustWise GST Summary" || strFlag == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                }
                else if (strFlag == "Challan" || strFlag == "E-WayBill-Transport" || strFlag == "Challan Trasport" || strFlag == "Challan-Image" || strFlag == "Challan-Double"
                    || strFlag == "Packing Slip-Double" || strFlag == "Packing Slip-Triplicate" || strFlag == "Packing Slip" || strFlag == "Transport")
                {
                    Print_DelivaryChallan_Double();
                }
                else if (strFlag == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {
                    // Any entry not matched above, including an entry added to the list but not to
                    // these checks, goes to the plain invoice list print.
                    Print_InvoiceListNew();
                }
            }
            catch (Exception err)
            {
                // Exceptions from every method called above end up here, for example a parse error
                // on a grid value. They are shown and logged, and the form stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
