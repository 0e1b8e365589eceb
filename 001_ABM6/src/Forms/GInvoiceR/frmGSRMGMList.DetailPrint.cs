/*
 * Handles the print, SMS, search and filter actions of the invoice list form. Most actions collect
 * the ticked, visible rows of dataGridView1 by their IM_Id values and hand those ids to
 * Program.ObjInvoiceDL to fill report data. They then either open a report viewer or print
 * straight to the printer, depending on chkPrintPreview. btnSendSMS_Click instead builds one text
 * line per selected invoice from a template in the company INI file and writes it to a CSV file
 * under the SMS folder. The methods share form fields such as itemType, ReportNameInvoice,
 * Originaldup, GvId, intRow and FilterFlag, and most handlers end in the same catch block that
 * shows and logs the error.
 */
namespace ABM_6.Forms.GInvoiceR
{
    using ABM_6.Reports.Master;
    using Weldano;
    using ClassLibrary1;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class frmGSRMGMList : Form
    {
        /// <summary>
        /// Prints the ticked invoices as an invoice, challan, transport or packing slip report,
        /// chosen by PrintFlag. Rows are first written through InsertData_FromInvoice_ToRptInvoice,
        /// once per invoice or once per copy type. A report file is then picked and either
        /// previewed or printed directly. Any PrintFlag other than "Challan", "Transport" or
        /// "Packing Slip" falls into the invoice branch for the report name. When invTypeOption is
        /// not "T", that branch relies on itemType and ReportNameInvoice already holding values
        /// from an earlier call, because this method does not set them.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int rowCount = this.dataGridView1.Rows.Count;
                string invTypeOption = "";
                string reportFile = "";
                List<long> selectedIds = new List<long>();
                for (int i = 0; i < rowCount; i++)
                {
                    // Column 0 is the tick box. Convert.ToBoolean turns a null cell into false,
                    // and rows hidden by a filter are skipped even when ticked.
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) && this.dataGridView1.Rows[i].Visible)
                    {
                        // A missing or non-numeric IM_Id throws here, and the catch block at the
                        // end reports it, so nothing is printed.
                        selectedIds.Add(long.Parse(this.dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int num2 = selectedIds.Count;
                if (num2 == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Delete_rpt_invoice runs before any of the insert calls below, and its returned
                // count is not used. It also runs when the copy-type dialog is later closed with
                // no choice.
                int num5 = Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                // The 'T' start value is never passed on, because the loop overwrites it with 'Y'
                // or 'N' from ChkWithAddress before each insert.
                char withAddress = 'T';
                // The INI value decides whether the copy-type dialog is shown. A missing key reads
                // as an empty string, which skips the dialog.
                invTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (invTypeOption == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew multiType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        // The dialog is modal, so its item and ReportNameInvoice values are read
                        // only after the user closes it.
                        multiType.ShowDialog();
                        this.itemType = multiType.item;
                        this.ReportNameInvoice = multiType.ReportNameInvoice;
                        // An empty selection ends the print here, so no rows are inserted and no
                        // report is shown.
                        if (this.itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Non-invoice prints always insert their rows with the single copy label
                    // "Original".
                    this.Originaldup = "Original";
                }
                for (int j = 0; j < num2; j++)
                {
                    // str3 stays empty, so every insert call gets an empty string in that
                    // position.
                    string str3 = "";
                    long id = selectedIds[j];
                    if (this.ChkWithAddress.Checked)
                    {
                        withAddress = 'Y';
                    }
                    else
                    {
                        withAddress = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // Each invoice is inserted once per chosen copy type. For example, 2
                        // ticked invoices with 3 entries in itemType make 6 insert calls, and
                        // Originaldup ends holding the last entry.
                        for (int k = 0; k < this.itemType.Length; k++)
                        {
                            this.Originaldup = this.itemType[k].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(id, this.Originaldup, str3, PrintFlag, withAddress);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(id, this.Originaldup, str3, PrintFlag, withAddress);
                    }
                }
                rptViewerCustomer viewer = new rptViewerCustomer();
                // num2 is always above zero here, because the empty case already returned.
                if (num2 != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        viewer.ReportName = "ChallanNew.rpt";
                        reportFile = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        viewer.ReportName = "Transport.rpt";
                        reportFile = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        // Packing slips use the same ChallanNew.rpt file as challans. The two
                        // differ only in the PrintFlag passed to the insert calls.
                        viewer.ReportName = "ChallanNew.rpt";
                        reportFile = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Only the first entry of ReportNameInvoice picks the report file, even
                        // when several copy types were chosen.
                        viewer.ReportName = this.ReportNameInvoice[0].ToString() + ".rpt";
                        reportFile = this.ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    viewer.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // The export setting is read only for invoices, and it defaults to "F"
                        // when the key is absent.
                        viewer.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ExportFlag", "F");
                    }
                    // Only slot 0 of the ten-element array is filled. It carries the machine id,
                    // the same value the preview path puts into viewer.item[0].
                    string[] NewArray = new string[10];
                    NewArray[0] = Program.oGlobal.MacId.ToString();
                    if (!this.chkPrintPreview.Checked)
                    {
                        // Direct printing goes through the static method with the file name and
                        // path. The viewer object created above is not shown on this path.
                        rptViewerCustomer.MyDirect_PrintToPrinter(reportFile, Program.oGlobal.RptPath, 3, NewArray);
                    }
                    else
                    {
                        viewer.item[0] = Program.oGlobal.MacId.ToString();
                        viewer.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                // The text takes the form "Err ~ <form Name> ~  <method>()  :   <message> Source :
                // <source>". It is shown to the user and then written to the exception log.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box field is passed by ref only to match KeyPressValidation's
                // signature, which reads just its Text.
                this.KeyPressValidation(ref this.txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtAmountTo, e);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits and backspace at any time, but lets a '.' through only while the box
        /// holds no '.' yet. Typing "12.5" is allowed, while a second '.' in "12.5" is dropped by
        /// setting e.Handled. The check looks at the existing Text, not at where the caret is.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if ((((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b')) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Unlike the combo handlers below, this refreshes the grid on every keystroke
                // without checking FilterFlag.
                this.Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes one CSV file per selected invoice, holding the customer's mobile number and a
        /// filled-in message template. Rows are picked by the tick box alone, so hidden ticked rows
        /// are included here, unlike in the print methods. When no row is ticked, nothing is
        /// written and no message is shown.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int rowCount = this.dataGridView1.Rows.Count;
                string strIds = "";
                int selectedCount = 0;
                for (int i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long id = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + id.ToString() + ",";
                        selectedCount++;
                    }
                }
                if (selectedCount > 0)
                {
                    // The trailing comma is cut off. For example, ids 5 and 9 build "5,9," and
                    // become "5,9".
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                List<ABM6_Account.Account> accounts = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> invoices = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds != "")
                {
                    // The accounts list is filled through ref alongside the returned invoices. The
                    // loop pairs accounts[k] with invoices[k] by position, so both lists must be
                    // in the same order, and accounts must be at least as long as invoices.
                    invoices = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref accounts, strIds);
                    for (int k = 0; k < invoices.Count; k++)
                    {
                        string defaultText = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template is read again for each invoice, and the built-in default is
                        // used when the SMS1 key is absent.
                        string template = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", defaultText);
                        ABM6_Account.baseAccount account = accounts[k];
                        ABM6_Invoice.BaseInvoice invoice = invoices[k];
                        // The message starts with the mobile number and a comma, so the CSV line
                        // holds the number first and the text second.
                        string message = account.AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool hasToken = template.Contains("@");
                        // Tokens start with '@' and end at the next space. Text before each token
                        // is copied as-is, and the token is replaced by its value plus one space.
                        // For "bill no @Invno dated", the message gets "bill no ", then the
                        // invoice number and " ", and the template continues at " dated". An
                        // unknown token, or one that ends the template other than @Cmpname, is
                        // copied as it stands.
                        while (hasToken)
                        {
                            // The text before the '@' is copied first, so the template then starts
                            // at the token. The token's end is the next space, counted from there.
                            int tokenStart = template.IndexOf("@");
                            message += template.Substring(0, tokenStart);
                            template = template.Substring(tokenStart);
                            int tokenEnd = template.IndexOf(" ");
                            if (tokenEnd > 0)
                            {
                                string token = template.Substring(0, tokenEnd);
                                if (token == "@Invno")
                                {
                                    message = message + invoice.InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    template = template.Substring(tokenEnd);
                                }
                                else if (token == "@Invdate")
                                {
                                    message = message + invoice.Date__IM_Date.ToShortDateString() + " ";
                                    template = template.Substring(tokenEnd);
                                }
                                else if (token == "@invamt")
                                {
                                    message = message + invoice.BillAmt__IM_BillAmt.ToString() + " ";
                                    template = template.Substring(tokenEnd);
                                }
                                else if (token == "@Cmpname")
                                {
                                    message = message + Program.CmpName.ToString() + " ";
                                    template = template.Substring(tokenEnd);
                                }
                                else
                                {
                                    message += token;
                                    template = template.Substring(tokenEnd);
                                }
                                if (template == "@Cmpname")
                                {
                                    template = "";
                                    message += Program.CmpName.ToString();
                                }
                            }
                            else if (template == "@Cmpname")
                            {
                                template = "";
                                message += Program.CmpName.ToString();
                            }
                            else
                            {
                                message += template;
                                template = "";
                            }
                            hasToken = template.Contains("@");
                        }
                        // Whatever text follows the last token is appended here, since the loop
                        // only stops once no '@' is left. With the default template, each replaced
                        // value plus the template's own space gives double spaces, as in "bill no
                        // <no>  dated <date>".
                        message += template;
                        string baseDir = AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox folder is created only inside this branch, meaning only on a
                        // run where the SMS folder did not yet exist. The files below go into SMS
                        // itself.
                        if (!Directory.Exists(baseDir + "\\SMS"))
                        {
                            Directory.CreateDirectory(baseDir + "\\SMS");
                            if (!Directory.Exists(baseDir + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(baseDir + "\\SMS\\Outbox");
                            }
                        }
                        DateTime now = DateTime.Now;
                        // The stamp has the form year, month, day, "_", hour, minute, second, with
                        // each field after the year padded to two digits. It has one-second
                        // resolution.
                        string stamp = now.Year + now.Month.ToString("00") + now.Day.ToString("00") + "_" + now.Hour.ToString("00") + now.Minute.ToString("00") + now.Second.ToString("00");
                        string fileName = baseDir + "SMS\\" + Program.CmpCode.ToString() + "_" + stamp + "_" + invoice.InvNo__IM_InvNo.ToString() + ".csv";
                        // FileMode.Create replaces an existing file. Two invoices with the same
                        // InvNo written within the same second therefore end up in one file
                        // holding the later message.
                        using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                        using (StreamWriter writer = new StreamWriter(stream))
                        {
                            writer.WriteLine(message);
                        }
                    }
                    // The message appears once, after all files are written, and only when at
                    // least one row was ticked.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digits and backspace get through. Every other character, including '.' and
                // '-', is dropped.
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is reloaded only while FilterFlag is "T". Any other value leaves the
                // list as it is when the selection changes.
                if (this.FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Saves the IM_RcvdChallan value of one invoice row through Update_challan_RcvdFlag and
        /// then reloads the grid. When CurrentRowFlag is "T", the row must be the only ticked one.
        /// Otherwise the current row is used, as long as it is not the grid's last row.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int NumRec = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices returns the number of ticked rows in NumRec and sets
                    // GvId through the second ref argument.
                    this.Get_Selected_Invoices(ref NumRec, ref this.GvId);
                    // Zero or several ticks are refused. Every tick is then cleared and focus
                    // returns to column 0 of the current row, so the user starts the choice again.
                    if ((NumRec > 1) || (NumRec == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                        {
                            this.dataGridView1[0, i].Value = 0;
                        }
                        this.dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last grid row is never taken. This matches dataGridView1_CellEnter,
                    // which keeps that row read-only.
                    if (this.dataGridView1.Rows.Count - 1 != this.dataGridView1.CurrentRow.Index)
                    {
                        this.intRow = this.dataGridView1.CurrentRow.Index;
                        this.GvId = long.Parse(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // The cell value is passed on as text, whatever type the grid column holds.
                string s = this.dataGridView1["IM_RcvdChallan", this.intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(this.GvId, s);
                MessageBox.Show("Record Update Successfully");
                // The grid is reloaded before GvId is reset to 0, so no stale id carries over to
                // the next click.
                Update_FillGV();
                this.GvId = 0L;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Works like KeyPressValidation but with '-' in place of '.'. Digits and backspace
                // always get through, and a single '-' is allowed only while the text has none.
                if (this.txtInvoiceNo.Text.Contains("-"))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if ((((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b')) && (e.KeyChar != '-'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints the InvoiceListDetail report for the ticked rows. The rows are first written with
        /// Insert_Data_In_RptInvoice_Details from the reference string that Get_Selected_Invoices
        /// returns. A ticked, visible row whose column 5 reads "reference" stops the whole print
        /// before any data is written.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int rowCount = this.dataGridView1.Rows.Count;
                string reportFile = "";
                // The new row is replaced right away by CurrentRow. If no row is current, reading
                // Index throws and the catch block reports it.
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                string reference = "";
                int num3 = 0;
                for (int i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) && this.dataGridView1.Rows[i].Visible && ((this.dataGridView1[5, i].Value != null) && (this.dataGridView1[5, i].Value.ToString() == "reference")))
                    {
                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                // This overload returns the selection as a string and puts the count into num3.
                // Only a count above zero leads to printing.
                reference = this.Get_Selected_Invoices(ref num3);

                if (num3 > 0)
                {
                    // Delete_rpt_invoice runs before the insert, and the returned counts are not
                    // checked.
                    int num5 = Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                    num5 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(reference);
                    rptViewerCustomer viewer = new rptViewerCustomer();
                    viewer.ReportName = "InvoiceListDetail.rpt";
                    reportFile = "InvoiceListDetail.rpt";
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    viewer.ParameterFieldCount = 3;
                    string[] parameters = new string[10];
                    parameters[0] = Program.oGlobal.MacId.ToString();
                    if (!this.chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(reportFile, Program.oGlobal.RptPath, 3, parameters);
                    }
                    else
                    {
                        viewer.item[0] = Program.oGlobal.MacId.ToString();
                        viewer.Show();
                    }
                    int num6 = this.dataGridView1.Rows.Count;
                    // After printing or previewing, Select All and every row tick are cleared, so
                    // a second click needs a new selection.
                    this.chkSelectAll.Checked = false;
                    for (int j = 0; j < num6; j++)
                    {
                        this.dataGridView1[0, j].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens the invoice detail list, or the GST summary, with the ticked, visible invoice ids
        /// passed as a report parameter. No rows are written through ObjInvoiceDL here. The report
        /// always opens in the viewer, whatever chkPrintPreview holds.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds = "";
                int lastRow = this.dataGridView1.Rows.Count - 1;
                // This check stops before the last grid row, while the id loop below covers every
                // row.
                for (int i = 0; i < lastRow; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) && this.dataGridView1.Rows[i].Visible && ((this.dataGridView1[5, i].Value != null) && (this.dataGridView1[5, i].Value.ToString() == "reference")))
                    {
                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                DateTime fromDate = this.amPeriod.FromDate;
                DateTime toDate = this.amPeriod.ToDate;
                int selectedCount = 0;
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) && this.dataGridView1.Rows[i].Visible)
                    {
                        long id = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + id.ToString() + ",";
                        selectedCount++;
                    }
                }
                if (selectedCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Removes the trailing comma from the id list. For example, "12,15," becomes
                // "12,15" before it goes into the strIds1 parameter.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                // HeaderVisible follows ChkWithAddress as "Y" or "N". The "Y" start value only
                // matters if neither branch runs, which cannot happen.
                string headerVisible = "Y";
                if (this.ChkWithAddress.Checked)
                {
                    headerVisible = "Y";
                }
                else
                {
                    headerVisible = "N";
                }
                string pymtDaysFlag = "N";
                if (this.chkWithPymtDays.Checked)
                {
                    pymtDaysFlag = "Y";
                }
                else
                {
                    pymtDaysFlag = "N";
                }
                rptViewer viewer = new rptViewer();
                viewer.ReportName = "rptInvoiceDetailsList.rpt";
                // "GST Summary" in cmbPrintList swaps the report file but keeps the same parameter
                // list.
                if (this.cmbPrintList.Text == "GST Summary")
                {
                    viewer.ReportName = "rptSalesGSTSummary.rpt";
                }
                // The header shows the chosen period in short date format, as "From :  <from>   To
                // :  <to>".
                string header = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();
                viewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> parameters = new List<AmisysItem>();
                parameters.Add(new AmisysItem("HeaderVisible", 0L, headerVisible, 0d));
                parameters.Add(new AmisysItem("strIds1", 0L, strIds, 0d));
                parameters.Add(new AmisysItem("PymtDaysFlag", 0L, pymtDaysFlag, 0d));
                // The sort order is fixed at "D", and the form offers no choice for it.
                parameters.Add(new AmisysItem("OrderBy", 0L, "D", 0d));
                parameters.Add(new AmisysItem("CurrentYear", 0L, Program.CurrentYear, 0d));
                parameters.Add(new AmisysItem("Header", 0L, header, 0d));
                // "--ALL--" gives an empty SubHeader. Any other registration choice appears as the
                // sub-header text.
                if (this.cmbRegisterd.Text != "--ALL--")
                {
                    parameters.Add(new AmisysItem("SubHeader", 0L, this.cmbRegisterd.Text.ToString(), 0d));
                }
                else
                {
                    parameters.Add(new AmisysItem("SubHeader", 0L, "", 0d));
                }
                viewer.ParameterList = parameters;
                viewer.Show();
                // Select All and all row ticks are cleared once the viewer opens.
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // When the search box is left empty, the placeholder text comes back and the grid
                // is rebound to an unfiltered view of dt. Colours and totals are then worked out
                // again for the full list.
                if (this.txtSerch.Text.Length.Equals(0))
                {
                    this.txtSerch.Text = "type what you looking";
                    DataView view = new DataView(this.dt);
                    this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    this.dataGridView1.DataSource = view;
                    this.Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Setting the placeholder text also raises TextChanged. This check stops the
            // placeholder itself from being run as a search.
            if (this.txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref this.dataGridView1, ref this.txtSerch, ref this.dt);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = this.dataGridView1.CurrentCell;
                int rowCount = this.dataGridView1.Rows.Count;
                // Only the tick-box column is editable, and not on the grid's last row. The whole
                // grid is switched to read-only whenever any other cell is entered.
                if ((cell.ColumnIndex != 0) || (cell.RowIndex == rowCount - 1))
                {
                    this.dataGridView1.ReadOnly = true;
                    return;
                }
                this.dataGridView1.ReadOnly = false;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same FilterFlag gate as the other combo handlers. The grid is reloaded only while the
        /// flag is "T".
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Builds the agent-wise outstanding report in two passes over the ticked, visible rows.
        /// When chkShowreference is ticked, rows whose column 1 background is LightYellow go to
        /// Insert_DataFromReference_In_RptInvoice. All other ticked rows go to
        /// Insert_AgentOutsatnding_In_RptInvoiceNew. When chkShowreference is not ticked, yellow
        /// rows are left out entirely. The report always opens in the viewer.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strIds = "";
                int selectedCount = 0;
                int rowCount = this.dataGridView1.Rows.Count;
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                strIds = "";
                if (this.chkShowreference.Checked)
                {
                    for (int i = 0; i < rowCount; i++)
                    {
                        // Colours are compared by their ToString text, so a match needs the cell
                        // style to hold the named colour Color.LightYellow.
                        if (Convert.ToBoolean(this.dataGridView1[0, i].Value)
                            && this.dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString()
                            && this.dataGridView1.Rows[i].Visible)
                        {
                            long id = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            selectedCount++;
                        }
                    }
                    if (selectedCount > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        result = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }
                // The id list is reset, but selectedCount is not. Rows counted in the reference
                // pass therefore count toward the check below.
                strIds = "";
                for (int i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value)
                        && this.dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString()
                        && this.dataGridView1.Rows[i].Visible)
                    {
                        long id = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + id.ToString() + ",";
                        selectedCount++;
                    }
                }
                // Because of the shared count, ticking only yellow rows passes this check. The
                // viewer then opens with just the reference data, and the second insert call is
                // skipped.
                if (selectedCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    // The second argument is always an empty string here.
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds, "");
                }
                else
                {
                    strIds = "";
                }
                rptViewerCustomer viewer = new rptViewerCustomer();
                viewer.ReportName = "AgentWiseOutstanding.rpt";
                viewer.ReportPath = Program.oGlobal.RptPath;
                viewer.ParameterFieldCount = 3;
                // The machine id in item[0] is the only value set for the viewer's three parameter
                // fields.
                viewer.item[0] = Program.oGlobal.MacId.ToString();
                viewer.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
