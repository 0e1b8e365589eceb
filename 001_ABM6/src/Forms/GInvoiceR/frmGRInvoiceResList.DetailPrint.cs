/*
 * Holds the invoice list form's printing, SMS file export, key filtering and filter-change
 * handlers. The print methods share one pattern. They collect the IM_Id values of ticked, visible
 * rows in dataGridView1 (column 0 holds the tick). They stage those rows through
 * Program.ObjInvoiceDL, or pass them as report parameters. Then they either print straight to the
 * printer or open a report viewer, depending on chkPrintPreview. Shared form fields carry state
 * between calls: itemType, ReportNameInvoice, Originaldup, GvId, intRow, dt and FilterFlag. Most
 * handlers end in the same catch block, which shows the error and logs it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using System.IO;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRInvoiceRESList : Form
    {
        /// <summary>
        /// Filters keystrokes in the lower amount bound through KeyPressValidation. The box is
        /// passed by ref, which C# allows only because txtAmountFrom is a field; a property could
        /// not be passed this way.
        /// </summary>
        private void txtAmountFrom_KeyPress(Object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception Ex)
            {
                // Builds "Err ~ <form name> ~ <method>() :  <message> Source : <source>", shows it
                // in a message box and writes it to the exception log. The exception stops here
                // and never leaves the event handler. The same block closes most methods in this
                // form.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same filtering as the lower bound, applied to the upper amount box.
        /// </summary>
        private void txtAmountTo_KeyPress(Object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// PrintFlag chooses the report. "Challan" and "Packing Slip" use ChallanNew.rpt and
        /// "Transport" uses Transport.rpt. "Invoice", and any other text, use the first entry of
        /// ReportNameInvoice. Each selected id is staged through
        /// InsertData_FromInvoice_ToRptInvoice. For invoices, that happens once per copy type in
        /// itemType; for every other flag it happens once, labelled "Original". The report then
        /// prints, or is shown with the machine id as its first item.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                // Counts every grid row; the loop below keeps only rows that are both ticked and
                // visible.
                int RecordCnt = dataGridView1.Rows.Count;
                String printtype = "";
                string rptname = "";

                List<Int64> ids = new List<Int64>();
                for (int i = 0; i < RecordCnt; i++)
                {
                    // Convert.ToBoolean turns a null cell into false, so rows that were never
                    // ticked are skipped. A cell reset to 0 also reads as false.
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Rows hidden by a filter are left out even if they are still ticked.
                        if ((dataGridView1.Rows[i].Visible == true))
                        {
                            // A null IM_Id cell throws here. That ends in the catch block before
                            // anything is staged.
                            ids.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                Int32 SelectedCnt = ids.Count;
                // With no selection the method returns before the staging call and the inserts
                // run.
                if (SelectedCnt == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int Result = 0;
                // Runs once per print, before any insert for the selected ids. It also runs when
                // the copy-type dialog below is later closed with nothing chosen.
                Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objEnqiry = new ABM6_Invoice.Defination.Invoice();
                // The initial 'T' is overwritten in every loop pass from ChkWithAddress, so only
                // 'Y' or 'N' reaches the insert.
                char AddWithMenu = 'T';
                // Reads InvTypeOption from the DBSalesRGInvoiceList section of the company INI
                // file, with "" when it is missing. Only "T" opens the copy-type picker.
                printtype = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (printtype.ToString() == "T")
                    {
                        // The picker is modal, so its item array and ReportNameInvoice are read
                        // only after it closes. When printtype is not "T", the loop at 103 and the
                        // name at 133 use whatever values those form fields already hold.
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmInvoiceMultiType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        frmInvoiceMultiType.ShowDialog();
                        itemType = frmInvoiceMultiType.item;
                        ReportNameInvoice = frmInvoiceMultiType.ReportNameInvoice;
                        // An empty choice in the picker cancels the whole print.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Every non-invoice print stages each id once with the copy label "Original".
                    Originaldup = "Original";
                }
                for (int RecCnt = 0; RecCnt < SelectedCnt; RecCnt++)
                {
                    // sadLine stays empty and is passed as "" on every insert.
                    string sadLine = "";
                    Int64 GvId = Int64.Parse(ids[RecCnt].ToString());
                    if (ChkWithAddress.Checked)
                    {
                        AddWithMenu = 'Y';
                    }
                    else { AddWithMenu = 'N'; }
                    if (PrintFlag == "Invoice")
                    {
                        // Inserts each id once per copy type. For example, 3 ids and two types
                        // give 6 insert calls. After the loop, Originaldup holds the last type.
                        for (int RptInvc = 0; RptInvc < itemType.Length; RptInvc++)
                        {
                            Originaldup = itemType[RptInvc].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(GvId, Originaldup, sadLine, PrintFlag, AddWithMenu);

                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(GvId, Originaldup, sadLine, PrintFlag, AddWithMenu);
                    }
                }
                // The viewer object is created even for direct printing, but it is only shown in
                // preview mode.
                ABM_6.Reports.Master.rptViewerCustomer frmr = new ABM_6.Reports.Master.rptViewerCustomer();
                // Always true here, because a zero count returned earlier.
                if (SelectedCnt != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        frmr.ReportName = "ChallanNew.rpt";
                        rptname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmr.ReportName = "Transport.rpt"; rptname = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmr.ReportName = "ChallanNew.rpt"; rptname = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Uses only the first entry of ReportNameInvoice, with ".rpt" appended.
                        frmr.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        rptname = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    frmr.ReportPath = Program.oGlobal.RptPath;
                    // Three parameter fields are declared, but only the first of the ten item
                    // slots is filled, with the machine id.
                    frmr.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    { frmr.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ExportFlag", "F"); }
                    string[] itmItem = new string[10];
                    itmItem[0] = Program.oGlobal.MacId.ToString();
                    // Unticked preview sends the same report name, path, field count and items to
                    // the static direct-print method. Ticked preview shows the viewer without
                    // blocking.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptname, Program.oGlobal.RptPath, 3, itmItem);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frmr.item[0] = Program.oGlobal.MacId.ToString();
                        frmr.Show();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets digits and Backspace through at all times, and lets '.' through only while the text
        /// has no '.' yet. For example, with "125" a '.' is accepted; with "12.5" a second '.' is
        /// rejected. '-' is always rejected, so the box takes no negative numbers. Only the current
        /// text is checked, not the selection or caret position. Setting e.Handled to true drops
        /// the key before the TextBox sees it.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text already contains a point, the only keys allowed are digits and
                // Backspace.
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                    {
                        // (char)Keys.Back is character 8, the Backspace character sent with
                        // KeyPress.
                        if ((e.KeyChar == (char)Keys.Back))
                        {
                            e.Handled = false;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                    }
                    else { e.Handled = false; }
                }
                else
                {

                    // No point yet, so a single '.' is accepted along with digits and Backspace.
                    if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                    {
                        if ((e.KeyChar == (char)Keys.Back) || (e.KeyChar == (char)'.'))
                        {
                            e.Handled = false;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                    }
                    else { e.Handled = false; }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid on every keystroke in the transport box. Unlike the combo handlers,
        /// this one does not check FilterFlag.
        /// </summary>
        private void txtTransport_TextChanged(Object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbInvoiceType_SelectedIndexChanged(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes one CSV file per selected invoice under the application's SMS folder. Each file
        /// holds a single line: the customer's first mobile number, a comma, and the message
        /// template with its tokens filled in. The template comes from the INI key SMS/SMS1, with a
        /// built-in default. Nothing is written and no message is shown when no row is ticked.
        /// </summary>
        private void btnSendSMS_Click(Object sender, EventArgs e)
        {
            try
            {
                int RecordCnt = dataGridView1.Rows.Count;
                String SelectedIds = "";
                int SelectedCnt = 0;
                Int64 GvId;
                for (int i = 0; i < RecordCnt; i++)
                {
                    // Unlike the print methods, visibility is not checked here, so ticked rows
                    // hidden by a filter are included.
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        GvId = 0;
                        {
                            GvId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            SelectedIds = SelectedIds + GvId.ToString() + ",";
                            SelectedCnt++;
                        }
                    }
                }
                if (SelectedCnt > 0)
                {
                    // Drops the trailing comma, so "12,15," becomes "12,15".
                    SelectedIds = SelectedIds.Substring(0, SelectedIds.Length - 1);
                }
                else { SelectedIds = ""; }

                List<ABM6_Account.Account> acc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> inv = new List<ABM6_Invoice.Defination.Invoice>();
                if (SelectedIds != "")
                {
                    // acc is filled through the ref argument. acc[i] is paired with inv[i] by
                    // position, so acc needs at least as many entries as inv. Otherwise the index
                    // throws and ends in the catch block.
                    inv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref acc, SelectedIds);
                    for (int i = 0; i < inv.Count; i++)
                    {
                        // Used only as the fallback when the INI key is missing.
                        string Message = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        string MessageSMS = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", Message);
                        // The number and a comma start the line; the message text is appended
                        // after the comma.
                        string numberCountry = ((ABM6_Account.baseAccount)acc[i]).AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool con = MessageSMS.Contains('@');
                        // Each pass copies the literal text before the next "@", then replaces one
                        // token. For example, "Bill @Invno is Due @Cmpname" becomes "Bill 123 is
                        // Due " followed by the company name. The loop ends when no "@" is left in
                        // the remaining text, which is then added as it stands.
                        while (con)
                        {
                            string s = "";
                            // loc is never negative, because the loop runs only while the text
                            // still contains '@'.
                            int loc = MessageSMS.IndexOf("@");
                            s = MessageSMS.Substring(0, loc);
                            numberCountry += s;
                            MessageSMS = MessageSMS.Substring(loc);
                            // A token ends at the next space. So "@Invno," with a comma attached
                            // matches nothing and is copied as it stands. With no space left, the
                            // token runs to the end of the text.
                            int locSpace = MessageSMS.IndexOf(" ");
                            if (locSpace < 0)
                            {
                                locSpace = MessageSMS.Length;
                            }
                            if (locSpace > 0)
                            {
                                s = MessageSMS.Substring(0, locSpace);
                                // Only @Invno, @Invdate and @invamt are recognised, and they are
                                // case-sensitive. Any other word starting with "@" is copied
                                // as it is.
                                if (s == "@Invno")
                                {
                                    // Each replaced value gets a trailing space. The remaining
                                    // text keeps the space that ended the token.
                                    numberCountry = numberCountry + ((ABM6_Invoice.BaseInvoice)inv[i]).InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    MessageSMS = MessageSMS.Substring(locSpace);
                                }
                                else if (s == "@Invdate")
                                {
                                    // ToShortDateString uses the current culture's short date
                                    // pattern, so the date format depends on the machine's
                                    // regional settings.
                                    numberCountry += ((ABM6_Invoice.BaseInvoice)inv[i]).Date__IM_Date.ToShortDateString() + " ";
                                    MessageSMS = MessageSMS.Substring(locSpace);
                                }
                                else if (s == "@invamt")
                                {
                                    numberCountry = numberCountry + ((ABM6_Invoice.BaseInvoice)inv[i]).BillAmt__IM_BillAmt.ToString() + " ";
                                    MessageSMS = MessageSMS.Substring(locSpace);
                                }
                                else if (MessageSMS != "@Cmpname")
                                {
                                    numberCountry += (s == "@Cmpname") ? Program.CmpName.ToString() : s;
                                    MessageSMS = MessageSMS.Substring(locSpace);
                                }
                                // When @Cmpname is the whole remaining text it is replaced here,
                                // with nothing added after it.
                                if (MessageSMS == "@Cmpname")
                                {
                                    MessageSMS = "";
                                    numberCountry += Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (MessageSMS == "@Cmpname")
                                {
                                    MessageSMS = "";
                                    numberCountry += Program.CmpName.ToString();
                                }
                            }
                            // Every pass removes the token it handled from MessageSMS, so the loop
                            // ends after one pass per '@'.
                            con = MessageSMS.Contains('@');
                        }
                        // Appends the literal text after the last token, or nothing when the text
                        // ended on a token.
                        numberCountry += MessageSMS;
                        string physicalPath = AppDomain.CurrentDomain.BaseDirectory;
                        // Outbox is created only in the same pass that creates SMS; the files
                        // below go directly into SMS.
                        if (!System.IO.Directory.Exists(physicalPath + "\\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(physicalPath + "\\SMS");
                            if (!System.IO.Directory.Exists(physicalPath + "\\SMS\\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(physicalPath + "\\SMS\\Outbox");
                            }
                        }
                        // Builds a timestamp in the form yyyyMMdd_HHmmss from the local clock,
                        // with month, day and time parts zero-padded to two digits.
                        string nameSms = (object)DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        // The name is company code, timestamp and invoice number. Two invoices
                        // with the same number written in the same second share a name.
                        string file = physicalPath + "SMS\\" + Program.CmpCode.ToString() + "_" + nameSms + "_" + ((ABM6_Invoice.BaseInvoice)inv[i]).InvNo__IM_InvNo.ToString() + ".csv";
                        // FileMode.Create replaces an existing file of the same name.
                        FileStream log = new FileStream(file, FileMode.Create,
                                            FileAccess.Write);
                        StreamWriter sw = new StreamWriter(log);
                        sw.WriteLine(numberCountry);
                        // Closing the StreamWriter flushes the line and closes the FileStream
                        // under it.
                        sw.Close();

                    }
                    // Shown once, after all files are written.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbPrintList_SelectedIndexChanged(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Allows only digits and Backspace, so payment days take no decimal point and no sign.
        /// </summary>
        private void txtPaymentDays_KeyPress(Object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                {
                    if ((e.KeyChar == (char)Keys.Back))
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else { e.Handled = false; }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(Object sender, EventArgs e)
        {
        }

        private void dataGridView1_KeyDown(Object sender, KeyEventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads only while FilterFlag is "T". Combo values set while the flag has another value
        /// do not reload the grid.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(Object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same FilterFlag check as the cash/credit filter.
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(Object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the received-challan flag for one invoice. When CurrentRowFlag is "T", exactly one
        /// ticked row is required. Otherwise the current row is used, and the grid's last row is
        /// never acted on. After the update the grid is refreshed and GvId is cleared.
        /// </summary>
        private void btnRCVD_Click(Object sender, EventArgs e)
        {
            try
            {
                Int32 selectedrows = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Fills both selectedrows and the form field GvId through ref. In this branch
                    // intRow is not assigned, so the read at 469 uses the row intRow already
                    // holds.
                    Get_Selected_Invoices(ref selectedrows, ref GvId);
                    if (selectedrows > 1 || selectedrows == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // On a wrong count, clears every tick and returns focus to column 0 of the
                        // current row.
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // With 10 rows, current index 9 returns without updating; indexes 0 to 8
                    // proceed.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }


                // The flag is read from the intRow row and passed to the update as it stands.
                string RcvdChallan = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdChallan);
                MessageBox.Show("Record Update Successfully");
                this.Update_FillGV();
                // Clears the form field so a later action starts without a leftover id.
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
        /// Allows digits, Backspace and one '-'. For example, "12" accepts '-', but "12-" rejects
        /// another '-' and also rejects '.'.
        /// </summary>
        private void txtInvoiceNo_KeyPress(Object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                    {
                        if ((e.KeyChar == (char)Keys.Back))
                        {
                            e.Handled = false;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                    }
                    else { e.Handled = false; }
                }
                else
                {

                    if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                    {
                        if ((e.KeyChar == (char)Keys.Back) || (e.KeyChar == (char)'-'))
                        {
                            e.Handled = false;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                    }
                    else { e.Handled = false; }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stops before printing if any ticked, visible row has "reference" in column 5. It then
        /// gets a formula string and the selected count from Get_Selected_Invoices, and stages rows
        /// with that formula. It prints or previews InvoiceListDetail.rpt and finally clears every
        /// tick.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int RecordCnt = dataGridView1.Rows.Count;
                String printtype = "";
                DataGridViewRow selectedRow = new DataGridViewRow();
                // Needs a current row. With none, reading Index throws and ends in the catch
                // block.
                selectedRow = dataGridView1.CurrentRow;
                intRow = selectedRow.Index;
                String Formula = "";
                int SelectedCnt = 0;
                for (int i = 0; i < RecordCnt; i++)
                {
                    if ((System.Convert.ToBoolean(dataGridView1[0, i].Value) == true))
                    {
                        if ((dataGridView1.Rows[i].Visible == true))
                        {
                            // Column 5 is addressed by position, so reordering grid columns
                            // changes what this check reads.
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }
                Formula = Get_Selected_Invoices(ref SelectedCnt);
                if (!(SelectedCnt > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int Result = 0;
                // Called after the selection checks, so a rejected selection leaves the staged
                // rows untouched.
                Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                Result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(Formula);
                ABM_6.Reports.Master.rptViewerCustomer frmr = new ABM_6.Reports.Master.rptViewerCustomer();
                frmr.ReportName = "InvoiceListDetail.rpt";
                printtype = "InvoiceListDetail.rpt";
                frmr.ReportPath = Program.oGlobal.RptPath;
                frmr.ParameterFieldCount = 3;
                string[] itmItem = new string[10];
                itmItem[0] = Program.oGlobal.MacId.ToString();
                // Direct printing and preview receive the same report name, path, field count and
                // machine-id item.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(printtype, Program.oGlobal.RptPath, 3, itmItem);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmr.item[0] = Program.oGlobal.MacId.ToString();
                    frmr.Show();
                }

                //Clear abs Check Box
                int totalRow = dataGridView1.Rows.Count;
                // Ticks are cleared only after a successful print or preview. Each tick is set to
                // 0, which reads as false on the next scan.
                chkSelectAll.Checked = false;
                for (int i = 0; i < totalRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
                //End --- Clear abs Check
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Passes the selected ids to the report as the comma-separated parameter strIds1 instead
        /// of staging rows. It chooses either rptInvoiceDetailsList.rpt or, for the "GST Summary"
        /// list, rptSalesGSTSummary.rpt. The report is always previewed; chkPrintPreview is not
        /// consulted.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                int RecordCnt = dataGridView1.Rows.Count;
                // The "reference" check scans every row except the last. The id-collecting loop
                // below scans all rows.
                RecordCnt = RecordCnt - 1;
                String SelectedIds = "";
                for (int i = 0; i < RecordCnt; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if ((dataGridView1.Rows[i].Visible == true))
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }
                // The period is used only to build the header text, for example "From :  <from>
                // To :  <to>".
                DateTime fromDate = amPeriod.FromDate;
                DateTime toDate = amPeriod.ToDate;
                int SelectedCnt = 0;
                long[] ids = new long[RecordCnt];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 GvIds = 0;
                        if ((dataGridView1.Rows[i].Visible == true))
                        {
                            GvIds = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            SelectedIds = SelectedIds + GvIds.ToString() + ",";
                            ids[SelectedCnt] = GvIds;
                            SelectedCnt++;
                        }
                    }
                }
                if (!(SelectedCnt > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Drops the trailing comma before the list is passed to the report.
                if (SelectedIds.Length > 0)
                {
                    SelectedIds = SelectedIds.Substring(0, SelectedIds.Length - 1);
                }
                // ChkWithAddress maps to "Y" or "N" for the HeaderVisible parameter.
                string headervisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    headervisible = "Y";
                }
                else { headervisible = "N"; }
                string paymentdays = "N";
                if (chkWithPymtDays.Checked)
                {
                    paymentdays = "Y";
                }
                else { paymentdays = "N"; }
                ABM_6.Reports.Master.rptViewer frmr = new ABM_6.Reports.Master.rptViewer();
                frmr.ReportName = "rptInvoiceDetailsList.rpt";
                // Any list text other than "GST Summary" keeps the detail report.
                if (cmbPrintList.Text == "GST Summary")
                {
                    frmr.ReportName = "rptSalesGSTSummary.rpt";
                }
                string date = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();
                frmr.ReportPath = Program.oGlobal.RptPath;
                // Parameters are matched to the report by name. OrderBy is fixed at "D", and
                // CurrentYear comes from Program.CurrentYear.
                List<Weldano.AmisysItem> lst = new List<Weldano.AmisysItem>();
                lst.Add(new Weldano.AmisysItem("HeaderVisible", 0, headervisible));
                lst.Add(new Weldano.AmisysItem("strIds1", 0, SelectedIds));
                lst.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, paymentdays));
                lst.Add(new Weldano.AmisysItem("OrderBy", 0, "D"));
                lst.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear));
                lst.Add(new Weldano.AmisysItem("Header", 0, date));
                // "--ALL--" gives an empty sub-header; any other registration choice is printed as
                // the sub-header.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    lst.Add(new Weldano.AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString()));
                }
                else
                {
                    lst.Add(new Weldano.AmisysItem("SubHeader", 0, ""));
                }
                frmr.ParameterList = lst;
                frmr.Show();
                // Clears the select-all box and every tick once the viewer is open.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// When the search box is left empty, puts back the placeholder text and binds a fresh view
        /// of the full table dt. It then recolours rows and recalculates totals for the rebound
        /// grid. Setting Text first fires TextChanged, which ignores the placeholder.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The placeholder text is never searched. Other text is passed with the grid and dt to
            // Serch_New.
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);

            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in column 0 and not in the last
        /// row. ReadOnly applies to the whole grid and is reset on every cell entry. With 5 rows,
        /// entering row 4 or any column but 0 makes the grid read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int ro = dataGridView1.Rows.Count;
                int col = cell.ColumnIndex;
                int roi = cell.RowIndex;
                if (col != 0 || roi == ro - 1)
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads on user change only while FilterFlag is "T".
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the agent-wise outstanding report from ticked, visible rows in two groups. When
        /// chkShowreference is ticked, rows whose column 1 background is LightYellow are staged
        /// through the reference insert. All other ticked rows go through the outstanding insert.
        /// The report is always previewed, with the machine id as its first item.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                String SelectedIds = "";
                int SelectedCnt = 0;
                int RecordCnt = dataGridView1.Rows.Count;
                int Result = 0;
                // Runs before the selection check, so the call happens even when the method then
                // warns that nothing is selected.
                Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                SelectedIds = "";
                //Print only the row which have highlighted by color and selected by Checkbox
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < RecordCnt; i++)
                    {
                        if ((System.Convert.ToBoolean(dataGridView1[0, i].Value) == true))
                        {
                            long GvId = 0;
                            // Compares Color.ToString texts. A named LightYellow gives "Color
                            // [LightYellow]", while the same colour built from ARGB values gives a
                            // different text and does not match.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if ((dataGridView1.Rows[i].Visible == true))
                                {
                                    GvId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    SelectedIds = SelectedIds + GvId.ToString() + ",";
                                    SelectedCnt++;
                                }
                            }
                        }
                    }
                    if (SelectedCnt > 0)
                    {
                        // Drops the trailing comma before staging the reference rows.
                        SelectedIds = SelectedIds.Substring(0, SelectedIds.Length - 1);
                        //Insert that Data Which want to Vasualize in Report        
                        Result = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(SelectedIds);
                    }
                    else { SelectedIds = ""; }
                }
                // Clears the id list but keeps SelectedCnt, so the check below counts both groups
                // together.
                SelectedIds = "";
                for (int i = 0; i < RecordCnt; i++)
                {
                    if ((System.Convert.ToBoolean(dataGridView1[0, i].Value) == true))
                    {
                        long GvId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if ((dataGridView1.Rows[i].Visible == true))
                            {
                                GvId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                SelectedIds = SelectedIds + GvId.ToString() + ",";
                                SelectedCnt++;
                            }
                        }
                    }
                }
                // For example, two yellow rows and no others give a count of 2. The check passes,
                // the second insert is skipped because the list is empty, and the viewer still
                // opens.
                if (!(SelectedCnt > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                if (SelectedIds.Length > 0)
                {
                    SelectedIds = SelectedIds.Substring(0, SelectedIds.Length - 1);
                    // Stages the non-reference rows, passing "" as the second argument.
                    Result = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(SelectedIds, "");
                }
                else { SelectedIds = ""; }
                ABM_6.Reports.Master.rptViewerCustomer frmr = new ABM_6.Reports.Master.rptViewerCustomer();
                frmr.ReportName = "AgentWiseOutstanding.rpt";
                frmr.ReportPath = Program.oGlobal.RptPath;
                frmr.ParameterFieldCount = 3;
                frmr.item[0] = Program.oGlobal.MacId.ToString();
                frmr.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
