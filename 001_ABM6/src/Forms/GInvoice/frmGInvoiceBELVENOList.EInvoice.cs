/*
 * Prints invoices, challans, packing and transport slips for the ticked rows of the invoice grid,
 * and drives e-invoice and e-way bill generation, cancellation and printing through
 * Program.ObjInvoiceDL. btnPrint_Click reads the print-list text and hands control to one routine,
 * or to Generate_EwayBill for the e-way bill choices. Each routine scans dataGridView1 for a true
 * value in column 0 and reads IM_Id, building either a list of ids or a comma-separated id string.
 * Read_InvoiceData_ToPrintNew writes rows into a work table under the machine id before it opens a
 * report, while Print_Invoice1 and Print_Challan pass the ids to the report as parameters. Form
 * fields such as itemType, ReportNameInvoice, Originaldup and MailId carry values from a dialog or
 * from btnPrint_Click into the print code, so each must be set before it is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using ClassLibrary1;



namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELVENOList : Form
    {
        /// <summary>
        /// Builds the rpt_invoice work rows for every checked, visible invoice and then previews or
        /// prints one report over them. PrintFlag picks the document: "Invoice", "Challan",
        /// "Packing Slip" or "Transport".
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            // Any exception is caught at the end of the method and is shown and logged there, so
            // the caller never sees it. This includes a non-numeric IM_Id, a missing combo
            // selection or a failing data call.
            try
            {
                // iRow is the full row count. ReportName stays empty until the combo branch or the
                // print-flag branch further down fills it.
                int iRow = dataGridView1.Rows.Count;
                string InvTypeOption = "";
                string ReportName = "";
                // lstId keeps the ids in grid order. Each id is later passed to the insert call
                // once, or once per copy type for multi-type invoices.
                List<long> lstId = new List<long>();

                // Rows that are checked but hidden by a filter are skipped. A checked, visible row
                // whose column 5 is null or "reference" stops the whole print before anything is
                // written.
                for (int i = 0; i < iRow; i++)
                {
                    // Convert.ToBoolean returns false for a null cell, so rows that were never
                    // ticked are skipped without an error.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                            {
                                // long.Parse throws on an empty or non-numeric IM_Id. Control then
                                // goes to the catch block before the work table is cleared.
                                lstId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                            }
                            else
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                // An empty list ends the method here, before any clearing or inserting is done.
                int iCount = lstId.Count;
                if (iCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The work table is cleared first so that rows from an earlier print do not show
                // up in this report. This happens only after at least one id has been collected.
                int iTemp = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice OBJinvoice = new ABM6_Invoice.Defination.Invoice();
                // 'T' is the address flag passed to every insert when neither address option is
                // ticked. 'Y' and 'N' come from the two option buttons inside the loop.
                char WithAdd = 'T';

                // When the option is "T", the copy types (e.g. original and duplicate) come from a
                // dialog. Otherwise one copy type and report come from the invoice-type combo.
                InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                // Only the Invoice flag reads InvTypeOption. Challans, packing slips and transport
                // slips skip the dialog and the combo, and they take a fixed report after the
                // insert loop.
                if (PrintFlag == "Invoice")
                {
                    if (InvTypeOption.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew obj1 = new Invoice.frmInvoiceMultiTypeNew();
                        // The print-list text "Invoice1" points the dialog at the
                        // SalesInvoiceListD section. Any other text leaves SectionName unset here.
                        if (this.cmbPrintList.Text == "Invoice1")
                        {
                            obj1.SectionName = "SalesInvoiceListD";
                        }
                        // ShowDialog blocks, so item and ReportNameInvoice are read only after the
                        // user closes the dialog.
                        obj1.ShowDialog();

                        // itemType and ReportNameInvoice are form fields that Print_Invoice1 also
                        // overwrites. Their values here come from this dialog.
                        itemType = obj1.item;
                        ReportNameInvoice = obj1.ReportNameInvoice; ;
                        // An empty selection means the dialog was closed without choosing, so
                        // nothing is printed. The table has already been cleared at this point.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Text gives the copy label stored with the inserted rows. Text2 gives the
                        // report file stem, so Text2 "InvA" becomes "InvA.rpt". With nothing
                        // selected in the combo, the cast throws and the catch block reports it.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Documents other than invoices are always written under the copy label
                    // "Original".
                    Originaldup = "Original";

                }

                // Each id is inserted on its own. The insert gets the id, copy label, rate flag,
                // print flag and address flag in that order.
                for (int i = 0; i < iCount; i++)
                {
                    string withrate = "";
                    // lstId[i] is already a long, so the round trip through a string gives back
                    // the same value.
                    long invId = long.Parse(lstId[i].ToString());


                    // withrate is "False" only for challans and packing slips printed without
                    // rates. Every other case passes an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // With rates ticked, withrate is set back to empty. This matches the
                        // default, so the insert sees only "" or "False".
                        if (chkwithRate.Checked == false)
                        {
                            withrate = "False";
                        }
                        else
                        {
                            withrate = "";
                        }
                    }

                    // WithAdd stays 'T' when neither address option is checked. Once set, it keeps
                    // its value for the remaining invoices.
                    if (OptWithAddress.Checked)
                    {
                        WithAdd = 'Y';
                    }
                    else if (optWithoutAdd.Checked)
                    {
                        WithAdd = 'N';
                    }

                    // The multi-copy path applies only when both conditions hold. A transport
                    // print with InvTypeOption "T" still takes the single-insert branch.
                    if (PrintFlag == "Invoice" && InvTypeOption.ToString() == "T")
                    {
                        // Each invoice is inserted once per chosen copy type. For example, 3
                        // invoices with Original and Duplicate give 6 sets of rows.
                        for (int jj = 0; jj < itemType.Length; jj++)
                        {
                            // Originaldup is overwritten for every copy type. After the loops it
                            // holds the last label in itemType.
                            Originaldup = itemType[jj].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice_Inventory(invId, Originaldup, withrate, PrintFlag, WithAdd);
                        }
                    }
                    else
                    {
                        // This branch writes one set of rows per invoice, under the label chosen
                        // above or under "Original".
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice_Inventory(invId, Originaldup, withrate, PrintFlag, WithAdd);
                    }
                }


                // The viewer is created even for a direct print. Only the preview path reads its
                // settings.
                ABM_6.Reports.Master.rptViewerCustomer rview = new ABM_6.Reports.Master.rptViewerCustomer();
                // iCount is at least 1 here because of the early return above, so this block
                // always runs.
                if (iCount != 0)
                {
                    // Challan and packing slip share ChallanNew.rpt. What tells them apart in the
                    // inserted rows is the PrintFlag and withrate values passed to the insert.
                    if (PrintFlag == "Challan")
                    {
                        rview.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rview.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rview.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Invoices use the first report name returned by the dialog. When
                        // InvTypeOption is not "T", the combo's report name set above is used.
                        if (InvTypeOption.ToString() == "T")
                        {
                            // Only element 0 is used, even when the dialog returns several report
                            // names. The rows for every copy type go into this one report.
                            rview.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        }
                        else
                        {
                            rview.ReportName = ReportName;
                        }
                    }
                    // The report file is looked up under Program.oGlobal.RptPath joined with the
                    // name chosen above.
                    rview.ReportPath = Program.oGlobal.RptPath;
                    // Three parameter fields are declared, while only slot 0 of the value array is
                    // filled below.
                    rview.ParameterFieldCount = 3;

                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is set only for invoices. It falls back to "F" when the ini
                        // key is missing.
                        rview.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                    }

                    string[] sItem = new string[10];
                    // The report filters the work table by machine id, so this value must match
                    // the MacId the rows were written under.
                    sItem[0] = Program.oGlobal.MacId.ToString();

                    // Without preview, the static direct-print call gets the report name, path,
                    // parameter count and value array, and rview is never shown. With preview, the
                    // machine id goes into the viewer's own item array before Show.
                    if (chkPrintPreview.Checked == false)
                    {
                        // ReportName is set on every path by this point: from a fixed name, from
                        // the dialog's first name, or from the combo's Text2.
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, sItem);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rview.item[0] = Program.oGlobal.MacId.ToString();
                        rview.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                // The log line reads like "Err ~ frmGInvoiceBELVENOList ~
                // Read_InvoiceData_ToPrintNew()  :   <message> Source : <source>", where
                // GetCurrentMethod supplies the method name.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box field is passed by ref, but KeyPressValidation only reads its Text.
                // Rejecting a key works through e.Handled alone.
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Allows digits, backspace and at most one decimal point. A '.' is accepted only while the
        /// text has none. Pasted text is not checked here.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // For example, with "12.5" in the box, '3' and backspace pass while '.' and '-'
                // are blocked. With "12", a '.' is also let through.
                if ((t.Text).Contains('.'))
                {
                    // The "\b" comparison lets backspace through, so the user can still delete
                    // characters.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar.ToString() != "\b")
                    {
                        // Setting Handled to true drops the key before it reaches the text box.
                        e.Handled = true;
                    }
                    else { e.Handled = false; }
                }
                else
                {
                    // This branch differs from the one above only in also allowing '.', since the
                    // text has no decimal point yet.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar.ToString() != "\b" && e.KeyChar.ToString() != ".")
                    {
                        e.Handled = true;
                    }
                    else { e.Handled = false; }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every keystroke in the transport box reloads the grid.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // This runs on each change to the transport text, so typing several characters
                // reloads the grid several times.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints "Invoice" or "Invoice4" for the checked rows. The ids are passed to the report as
        /// a comma list, e.g. 12,15,20, rather than through the work table.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int Row = dataGridView1.Rows.Count - 1;
            int chk = 0;
            string strIds = "";
            string strIds2 = "";
            List<long> lstId = new List<long>();


            // Only the rows before the last one are scanned, so a checked last row is left out of
            // the id list. This differs from Read_InvoiceData_ToPrintNew and Generate_EwayBill,
            // which scan every row.
            for (int i = 0; i < Row; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Each id is followed by a comma. Ticks on ids 12 and 15 give "12,15," before
                    // the trailing comma is cut.
                    strIds = strIds + id.ToString() + ",";
                    chk++;
                }
            }

            // chk counts the ticked rows, and zero ends the method with a warning before the
            // dialog opens.
            if (chk == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // This strips the trailing comma. chk > 0 guarantees the string is not empty here.
                strIds = strIds.Substring(0, strIds.Length - 1);

                string Type = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew obj1 = new Invoice.frmInvoiceMultiTypeNew();
                // This method always uses the DBSalesGInvoiceList section for the dialog.
                // Read_InvoiceData_ToPrintNew switches section by print-list text instead.
                obj1.SectionName = "DBSalesGInvoiceList";
                if (strFlag == "Invoice")
                {
                    obj1.InvoiceFlag = "0";
                }
                else
                {
                    // For a flag like "Invoice4", the last character ("4") becomes InvoiceFlag.
                    // Plain "Invoice" maps to "0".
                    obj1.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                }
                // The dialog fills item, Ids and ReportNameInvoice, and all three are read right
                // after it closes.
                obj1.ShowDialog();

                itemType = obj1.item;
                // strIds2 comes from the dialog, not from the grid, and goes to the report
                // unchanged as the strIds2 parameter.
                strIds2 = obj1.Ids;
                ReportNameInvoice = obj1.ReportNameInvoice;

                // An empty copy-type array means nothing was chosen, so no report is opened.
                if (itemType.Length == 0)
                {
                    return;
                }


                int iOriCnt = itemType.Length;
                // Headervisible is "Y" only when the with-address option is ticked. The
                // without-address option and no choice both give "N".
                string Headervisible = "N";
                if (OptWithAddress.Checked)
                {
                    Headervisible = "Y";
                }
                else
                {
                    Headervisible = "N";
                }


                // This path uses rptViewer with a named parameter list, not rptViewerCustomer with
                // the work table used by Read_InvoiceData_ToPrintNew.
                ABM_6.Reports.Master.rptViewer rview = new Reports.Master.rptViewer();
                rview.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                // With a second report name, the second report is printed as well, e.g. a barcode
                // layout. When both names are the same or only one exists, a single report is run.
                string BarcodeInvType = ReportNameInvoice[0].ToString() + ".rpt";

                // BarcodeInvType starts equal to the first report name and changes only when a
                // second name exists.
                if (ReportNameInvoice.Length > 1)
                {
                    BarcodeInvType = ReportNameInvoice[1].ToString() + ".rpt";
                }

                // Equal names mean one report is run. Different names lead to the branch below,
                // which runs both reports.
                if (BarcodeInvType == rview.ReportName)
                {
                    rview.ReportPath = Program.oGlobal.RptPath;
                    // DirectPrint "T" is set only when preview is off. Otherwise the property is
                    // left as the viewer sets it.
                    if (!(chkPrintPreview.Checked))
                    {
                        rview.DirectPrint = "T";
                    }

                    // DMFactor falls back to "20" when the ini key is missing. It is passed
                    // through as text.
                    string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    // Each parameter item carries its name first and its value third. The two 0
                    // arguments are the same in every item built in this file.
                    List<Weldano.AmisysItem> objParameter = new List<Weldano.AmisysItem>();
                    objParameter.Add(new Weldano.AmisysItem("HeaderVisible", 0, Headervisible, 0));
                    objParameter.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                    objParameter.Add(new Weldano.AmisysItem("strIds2", 0, strIds2, 0));
                    objParameter.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                    objParameter.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    objParameter.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    // State and StateCode are fixed literals here rather than values from
                    // Program.oGlobal.
                    objParameter.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    objParameter.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    // ChargesGroup is turned to text because every parameter value is passed as a
                    // string.
                    objParameter.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rview.ParameterList = objParameter;

                    // When emailing, the report is loaded and sent to MailId instead of being
                    // shown. MailId must already have been set by btnPrint_Click.
                    if (chkEmail.Checked == true)
                    {
                        rview.blnmail = true;
                        rview.ToEmail = MailId;
                        // Load_Function is used instead of Show when mailing, with blnmail and
                        // ToEmail set first.
                        rview.Load_Function();
                    }
                    else
                    {
                        rview.Show();
                    }
                }
                else
                {
                    // This branch first runs the report named by ReportNameInvoice[0], with the
                    // same settings as the single-report path.
                    rview.ReportPath = Program.oGlobal.RptPath;
                    if (!(chkPrintPreview.Checked))
                    {
                        rview.DirectPrint = "T";
                    }

                    // DMFactor is read from the same ini key as in the single-report branch, with
                    // the same "20" fallback.
                    string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<Weldano.AmisysItem> objParameter = new List<Weldano.AmisysItem>();
                    objParameter.Add(new Weldano.AmisysItem("HeaderVisible", 0, Headervisible, 0));
                    objParameter.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                    objParameter.Add(new Weldano.AmisysItem("strIds2", 0, strIds2, 0));
                    objParameter.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                    objParameter.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    objParameter.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    objParameter.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    objParameter.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    objParameter.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rview.ParameterList = objParameter;
                    if (chkEmail.Checked == true)
                    {
                        rview.blnmail = true;
                        rview.ToEmail = MailId;
                        rview.Load_Function();
                    }
                    else
                    {
                        rview.Show();
                    }

                    // The second report gets a fresh viewer with the same parameter set, so both
                    // outputs cover the same ids and options.
                    rview = new Reports.Master.rptViewer();
                    // Reaching this branch means the two names differ, which needs at least two
                    // entries in ReportNameInvoice, so index 1 exists.
                    rview.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    rview.ReportPath = Program.oGlobal.RptPath;
                    if (!(chkPrintPreview.Checked))
                    {
                        rview.DirectPrint = "T";
                    }

                    // DMFactor is read again from the same key, so both reports get the same value
                    // unless the ini changes between reads.
                    DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    objParameter = new List<Weldano.AmisysItem>();
                    objParameter.Add(new Weldano.AmisysItem("HeaderVisible", 0, Headervisible, 0));
                    objParameter.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                    objParameter.Add(new Weldano.AmisysItem("strIds2", 0, strIds2, 0));
                    objParameter.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                    objParameter.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    objParameter.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    objParameter.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    objParameter.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    objParameter.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rview.ParameterList = objParameter;
                    // When mailing, each of the two reports is sent to MailId by its own
                    // Load_Function call.
                    if (chkEmail.Checked == true)
                    {
                        rview.blnmail = true;
                        rview.ToEmail = MailId;
                        rview.Load_Function();
                    }
                    else
                    {
                        rview.Show();
                    }
                }
            }
        }
        /// <summary>
        /// Prints a delivery challan, packing slip or transport slip for the checked rows. The
        /// choice is made by the print-list text.
        /// </summary>
        public void Print_Challan()
        {
            // As in Print_Invoice1, the last grid row is excluded from the scan, so a tick on it
            // is ignored.
            int Row = dataGridView1.Rows.Count - 1;
            // chk counts the ticked rows among the rows scanned, and zero stops the print below.
            int chk = 0;
            string strIds = "";
            List<long> lstId = new List<long>();


            // Unlike Read_InvoiceData_ToPrintNew, this scan does not check row visibility, so
            // ticked rows hidden by a filter are included.
            for (int i = 0; i < Row; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strIds = strIds + id.ToString() + ",";
                    chk++;
                }
            }

            if (chk == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // chk > 0 means at least one "id," pair was added, so cutting the last character
                // leaves a list like "12,15".
                strIds = strIds.Substring(0, strIds.Length - 1);

                // strformName fills the Header parameter and stays empty unless the transport
                // e-way bill report is chosen.
                string strformName = "";
                // As in Print_Invoice1, only the with-address option gives "Y".
                string Headervisible = "N";
                if (OptWithAddress.Checked)
                {
                    Headervisible = "Y";
                }
                else
                {
                    Headervisible = "N";
                }

                string Rptname = "";
                // Any other list text leaves Rptname empty, and the viewer is still opened with no
                // report name.
                if (cmbPrintList.Text == "Delivery Challan")
                {
                    Rptname = "rptChallanNew.rpt";
                }
                else if (cmbPrintList.Text == "Delivery Challan1")
                {
                    Rptname = "rptChallanNew1.rpt";
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    Rptname = "rptPackingSlip.rpt";
                }
                else if (cmbPrintList.Text == "E-WayBill-Transport")
                {
                    // The E-WayBill-Transport choice is the only one that also sets a header text,
                    // which becomes the Header parameter.
                    Rptname = "rptTransportEwaybill.Rpt";
                    strformName = "T R A N S P O R T  S L I P";
                }

                ABM_6.Reports.Master.rptViewer rview = new Reports.Master.rptViewer();
                rview.ReportName = Rptname;
                rview.ReportPath = Program.oGlobal.RptPath;
                // Preview off means DirectPrint "T", the same rule Print_Invoice1 uses.
                if (!(chkPrintPreview.Checked))
                {
                    rview.DirectPrint = "T";
                }

                // Challans read MaxCounter1 from the ChallanList section, not from
                // DBSalesGInvoiceList, though the fallback is still "20".
                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                // This gives the place text, e.g. city "Surat", state "Gujarat" and pincode
                // "395003" become "Surat,Gujarat-395003".
                string gstPlace = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;

                // This set has no strIds2 and adds Header, GSTNo, GSTName and Place. The challan
                // reports therefore get a different parameter set from the invoice reports.
                List<Weldano.AmisysItem> objParameter = new List<Weldano.AmisysItem>();
                objParameter.Add(new Weldano.AmisysItem("HeaderVisible", 0, Headervisible, 0));
                objParameter.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                objParameter.Add(new Weldano.AmisysItem("Header", 0, strformName, 0));
                objParameter.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                objParameter.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                objParameter.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objParameter.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                // The same GST number is passed twice, under strGSTNo and under GSTNo.
                objParameter.Add(new Weldano.AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                objParameter.Add(new Weldano.AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                objParameter.Add(new Weldano.AmisysItem("Place", 0, gstPlace, 0));
                objParameter.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                objParameter.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));

                rview.ParameterList = objParameter;

                // MailId is the address btnPrint_Click found for the single customer of the ticked
                // rows.
                if (chkEmail.Checked == true)
                {
                    rview.blnmail = true;
                    rview.ToEmail = MailId;
                    rview.Load_Function();
                }
                else
                {
                    rview.Show();
                }
            }
        }

        /// <summary>
        /// Routes the print-list choice to the matching routine. "-------------" is a separator
        /// entry and does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The separator entry matches no branch and the click does nothing.
                if (cmbPrintList.Text == "-------------")
                {

                }
                else if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-GeneratePDF")
                {
                    // These two e-way bill choices are handled before the email check, so the
                    // single-customer rule and the MailId lookup never apply to them.
                    Generate_EwayBill();
                }
                else
                {
                    // Emailing needs every checked row to belong to one customer, because the
                    // report goes to that customer's address alone.
                    if (chkEmail.Checked == true)
                    {
                        // k counts the ticked rows and Custid holds the customer of the first one.
                        int k = 0;
                        long Custid = 0;
                        // Visibility is not checked here, so ticked rows hidden by a filter also
                        // count toward the single-customer rule.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                if (k == 0)
                                {
                                    // The first checked row sets the customer. Any later row with
                                    // a different IM_CustId aborts the email.
                                    Custid = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                                }
                                // The first ticked row is compared with itself and always passes.
                                // Each later row must carry the same IM_CustId.
                                if (Custid != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                                {
                                    MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                k++;
                            }
                        }
                        // No ticked row means there is no customer to look up, so the method stops
                        // before the account read.
                        if (k <= 0)
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        DataTable ds = new DataTable();
                        // The customer's account row is read into ds, and its AD_Email column
                        // gives the mail address.
                        Program.ObjAccountDL.ReadAccountNew_DataTable(Custid, ref ds);
                        // This reads row 0 without checking that the account lookup returned a
                        // row. If AD_Email is blank, MailId is left empty.
                        MailId = "";
                        if (ds.Rows[0]["AD_Email"] != null && ds.Rows[0]["AD_Email"].ToString() != "")
                        {
                            MailId = ds.Rows[0]["AD_Email"].ToString();
                        }
                        // Trim makes an address of only spaces count as missing.
                        if (MailId.ToString().Trim().Length == 0)
                        {
                            MessageBox.Show("Add E-Mail Id In This Customer ");
                            return;
                        }
                    }
                    // The e-way bill print choices go through the email check first and then reach
                    // Generate_EwayBill. The print routines below are not run for them.
                    if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                    {
                        Generate_EwayBill();
                        return;
                    }
                    string PrintItem = cmbPrintList.Text.ToString();
                    if (PrintItem == "Invoice" || PrintItem == "Invoice4")
                    {
                        Print_Invoice1(PrintItem);
                    }
                    else if (PrintItem == "GST Summary" || PrintItem == "TCS Summary" || PrintItem == "GST Summary-HSNDetails" || PrintItem == "GST Summary-Details" || PrintItem == "CustWise GST Summary" || PrintItem == "CustWise GST Summary-Details")
                    {
                        // All six summary names share one routine.
                        Print_GSTSummary();
                    }
                    else if (PrintItem == "InvoiceDetail")
                    {
                        Print_InvoiceListdetail();
                    }
                    else if (PrintItem == "Delivery Challan" || PrintItem == "E-WayBill-Transport" || PrintItem == "Delivery Challan1" || PrintItem == "Packing Slip")
                    {
                        // Print_Challan picks its report from the same print-list text, so each
                        // name listed here needs a matching branch there.
                        Print_Challan();
                    }
                    else if (PrintItem == "Transport")
                    {
                        // The Transport choice reuses the transport button's handler with this
                        // click's sender and event args.
                        btnTransport_Click(sender, e);
                    }
                    else
                    {
                        // Any print-list text not matched above falls through to
                        // Print_InvoiceListNew.
                        Print_InvoiceListNew();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from any routine called above end here, so they are shown and logged once
                // rather than thrown out of the click.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }





        /// <summary>
        /// Generates, cancels or prints e-invoices for checked, visible rows. The action is picked
        /// by the print-list text, and nothing happens without the GST id setting.
        /// </summary>
        public void Generate_EInvoice()
        {
            // iFlag holds the data-layer result, and a value above 0 shows the completion message.
            int iFlag = 0;

            // A null or empty GSTId stops the method before any row is read.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string CmpAdd1 = Program.oGlobal.EwayPath;
            int k = 0;
            string strids = "";
            string eInvoiceIRN = "";
            // Every row is scanned, but only rows that are both ticked and visible go on to the
            // action checks.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                CmpAdd1 = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    long invID = 0;

                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        string InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        // IM_EInvoiceIRN decides each action: generate wants it empty, while
                        // cancel and print want it filled.
                        eInvoiceIRN = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                        string FolderName = InvoiceNo + "_" + eInvoiceIRN;
                        CmpAdd1 = CmpAdd1 + FolderName + ".pdf";
                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            // A row that already has an IRN is unticked and skipped, so the other
                            // rows can still be generated.
                            if (eInvoiceIRN != "")
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                // For example, ticking ids 7 and 9 with no IRN builds "7,9," and
                                // sets k to 2.
                                invID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strids = strids + invID.ToString() + ",";
                                k++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // One row without an IRN aborts the whole cancel request. The rows
                            // scanned before it stay ticked.
                            if (eInvoiceIRN == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            invID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strids = strids + invID.ToString() + ",";
                            k++;
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Print" )
                        {
                            // Rows without an IRN are quietly unticked for printing, and print
                            // runs on whatever remains.
                            if (eInvoiceIRN == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                invID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strids = strids + invID.ToString() + ",";
                                k++;
                            }
                        }                        
                    }
                }
            }
            // The ticks are gathered for every action, but only the three e-invoice print-list
            // texts lead to a call below.
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (strids.Length > 0)
                {
                    strids = strids.Substring(0, strids.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The comma id list, such as "7,9", is sent in one call.
                iFlag = Program.ObjInvoiceDL.Generate_EInvoice_Http(strids);
                // The grid is reloaded with the current filter whatever the result, so the new IRN
                // values show.
                FillGV(ObjInvoiceFilter);
                if (iFlag > 0)
                {
                    MessageBox.Show("E-Invoice Generation Process Completed");
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                // Answering No returns without sending anything. The ticks set during the scan
                // stay as they are.
                DialogResult Result = MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Result == DialogResult.Yes)
                {
                    // Cancelling takes exactly one invoice. More than one shows a warning and
                    // sends nothing. The confirmation is asked before this count is checked.
                    if (k > 1)
                    {
                        // More than one row shows the warning, and then the method ends without a
                        // call.
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        if (strids.Length > 0)
                        {
                            strids = strids.Substring(0, strids.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // "I" is passed as a fixed second argument. The result is greater than 0
                        // on success, and the grid is reloaded either way.
                        iFlag = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(strids, "I");
                        FillGV(ObjInvoiceFilter);
                        if (iFlag > 0)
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
                // With no row that has an IRN, print returns without a message.
                if (strids.Length > 0)
                {
                    strids = strids.Substring(0, strids.Length - 1);
                }
                else
                {
                    return;
                }
                // The trimmed ids go to the shared print routine with "0" as the second argument.
                Print_EwayBill_Einvoice(strids, "0");
            }
        }

        /// <summary>
        /// Same flow as Generate_EInvoice, but for e-way bills, keyed on IM_EwayBillNo. Here the
        /// invoice number comes from IM_StrInvno.
        /// </summary>
        public void Generate_EwayBill()
        {
            // iFlag gets the result of the generate or cancel call, and a value above 0 shows
            // "Done".
            int iFlag = 0;

            // A null or empty GSTId stops the method before any row is read.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string CmpAdd1 = Program.oGlobal.EwayPath;
            int k = 0;
            string strids = "";
            string ewayBillNo = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // CmpAdd1 is reset on every row so each path starts from EwayPath rather than
                // adding to the previous row's name.
                CmpAdd1 = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    long invID = 0;

                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        string InvoiceNo = dataGridView1["IM_StrInvno", i].Value.ToString();
                        ewayBillNo = dataGridView1["IM_EwayBillNo", i].Value.ToString();
                        string FolderName = InvoiceNo + "_" + ewayBillNo;
                        // The expected PDF path is EwayPath + invoice number + "_" + bill number +
                        // ".pdf". EwayPath must end with a separator for this path to resolve.
                        CmpAdd1 = CmpAdd1 + FolderName + ".pdf";
                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {
                            // A row that already has a bill number is unticked and skipped, and
                            // the other rows still go on.
                            if (ewayBillNo != "")
                            {
                                MessageBox.Show("E-WayBill already Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                invID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strids = strids + invID.ToString() + ",";
                                k++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            // One row without a bill number unticks that row and ends the whole
                            // cancel. Rows scanned before it keep their ticks.
                            if (ewayBillNo == "")
                            {
                                MessageBox.Show("E-WayBill not Generated for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            invID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strids = strids + invID.ToString() + ",";
                            k++;
                        }
                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {
                            // If the PDF already exists it is opened directly and that row is not
                            // sent for download. Only rows without a file go to the web call.
                            if (File.Exists(CmpAdd1))
                            {
                                // The existing file path is handed to Process.Start. This happens
                                // inside the scan, so one call is made per row that has a PDF.
                                System.Diagnostics.Process.Start(CmpAdd1);
                            }
                            else
                            {
                                // Without a file and without a bill number, the row is unticked
                                // with a warning, since there is nothing to download.
                                if (ewayBillNo == "")
                                {
                                    MessageBox.Show("E-WayBill not Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    invID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strids = strids + invID.ToString() + ",";
                                    k++;
                                }
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            // As for the e-invoice print, rows without a bill number are unticked
                            // without a message.
                            if (ewayBillNo == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                invID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strids = strids + invID.ToString() + ",";
                                k++;
                            }
                        }
                    }
                }
            }
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (strids.Length > 0)
                {
                    strids = strids.Substring(0, strids.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // All collected ids go to the generate call together, and "Done" shows only when
                // the result is above 0.
                iFlag = Program.ObjInvoiceDL.Generate_EwayBill_Http(strids);
                FillGV(ObjInvoiceFilter);
                if (iFlag > 0)
                {
                    MessageBox.Show("Done");
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {
                // Unlike e-invoice cancel, no confirmation is asked before the e-way bill cancel
                // is sent.
                if (k > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (strids.Length > 0)
                    {
                        strids = strids.Substring(0, strids.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // ewayBillNo holds the value from the last checked, visible row. With only one
                    // row allowed, this is the row being cancelled.
                    iFlag = Program.ObjInvoiceDL.Cancel_EwayBill_Http(strids, ewayBillNo);
                    FillGV(ObjInvoiceFilter);
                    if (iFlag > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                // When every ticked row already had a PDF, strids is empty and the method returns
                // after opening those files.
                if (strids.Length > 0)
                {
                    strids = strids.Substring(0, strids.Length - 1);
                }
                else
                {
                    return;
                }
                // The result of the download call is not checked. The grid is reloaded either way.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(strids);
                FillGV(ObjInvoiceFilter);
            }
            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (strids.Length > 0)
                {
                    strids = strids.Substring(0, strids.Length - 1);
                }
                else
                {
                    return;
                }
                // Both print choices reach this same call with "0", so the ShipTo variant is not
                // told apart by any argument here.
                Print_EwayBill_Einvoice(strids,"0");
            }
        }
    }
}
