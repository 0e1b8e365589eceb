/*
 * Turns the ticked rows of an invoice grid into printed reports, SMS text files and a
 * received-challan flag update, and adds keystroke filters for numeric text boxes and filter
 * handlers that reload the grid. The printing methods read the tick box in column 0 and the IM_Id
 * column of dataGridView1, clear the report staging rows through
 * Program.ObjInvoiceDL.Delete_rpt_invoice(0), refill them through an insert call on the same
 * object, and then print directly or open a viewer with the machine id as a parameter. Shared form
 * fields carry state between calls: itemType, ReportNameInvoice and Originaldup for invoice
 * copies, GvId and intRow for the selected invoice, dt for the unfiltered grid data, and
 * FilterFlag to gate grid reloads. Most methods catch any exception, show a message naming the
 * form and method, and write it to the exception log.
 */
using ABM6_Invoice;
using Weldano;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaList1 : Form
    {
        /// <summary>
        /// Prints invoices, challans, transport slips or packing slips for every ticked and visible
        /// row, depending on PrintFlag. It gathers the IM_Id values and stops with a warning if
        /// there are none. It then clears the staging rows and, for "Invoice", may ask which copy
        /// types to print. Each invoice is inserted once for each copy type, or once as "Original"
        /// for the other flags. The report file is chosen by PrintFlag and is either printed
        /// directly or previewed, depending on chkPrintPreview.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int c = dataGridView1.Rows.Count;
                string manualPrint = "";
                string reportName = "";
                List<long> plist = new List<long>();
                for (int k = 0; k < c; k++)
                {
                    // Column 0 holds the tick box, and Convert.ToBoolean turns an empty cell into
                    // false, so unticked and untouched rows are both skipped.
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        // A ticked row that is hidden, for example by a search, is not printed.
                        if (dataGridView1.Rows[k].Visible)
                        {
                            // The IM_Id cell is parsed as a long; an empty or non-numeric value
                            // throws and ends in the catch block without printing anything.
                            plist.Add(long.Parse(dataGridView1["IM_Id", k].Value.ToString()));
                        }
                    }
                }
                int p1ListCount = plist.Count;
                // The check runs before the staging rows are cleared, so an empty selection leaves
                // the staging data as it was.
                if (p1ListCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Removes earlier staging rows so the report shows only this run's invoices; the
                // inserts further down depend on this order.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();

                char WithAddress = 'T';
                // The InvTypeOption setting decides whether the copy-type dialog is shown; a
                // missing key is read with the default "".
                manualPrint = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // When the setting is anything other than "T", itemType and ReportNameInvoice
                    // keep the values the form fields already hold.
                    if (manualPrint.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew invoiceType = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        invoiceType.ShowDialog();
                        itemType = invoiceType.item;
                        ReportNameInvoice = invoiceType.ReportNameInvoice;
                        // An empty choice from the dialog cancels the whole print, after the
                        // staging rows have already been cleared.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Every non-invoice print uses the single copy label "Original".
                    Originaldup = "Original";

                }

                for (int j = 0; j <= p1ListCount - 1; j++)
                {
                    string INV = "";
                    long p1List = long.Parse(plist[j].ToString());


                    // The address choice is read again for each invoice, but it gives the same Y
                    // or N on every pass because nothing changes it inside the loop.
                    if (ChkWithAddress.Checked == true)
                    {
                        WithAddress = 'Y';
                    }
                    else
                    {
                        WithAddress = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Each copy type adds one more insert for the invoice; with two entries in
                        // itemType, three selected invoices give six insert calls.
                        for (int a = 0; a < itemType.Length; a++)
                        {
                            Originaldup = itemType[a].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(p1List, Originaldup, INV, PrintFlag, WithAddress);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(p1List, Originaldup, INV, PrintFlag, WithAddress);
                    }
                }

                Reports.Master.rptViewerCustomer rptCustomer = new Reports.Master.rptViewerCustomer();
                // This is always true here, because a zero count has already returned above.
                if (p1ListCount != 0)
                {
                    // Challan and Packing Slip share ChallanNew.rpt, Transport uses Transport.rpt,
                    // and any other flag, "Invoice" included, uses the first element of
                    // ReportNameInvoice with ".rpt" appended.
                    if (PrintFlag == "Challan")
                    {
                        rptCustomer.ReportName = "ChallanNew.rpt";
                        reportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptCustomer.ReportName = "Transport.rpt";
                        reportName = "Transport.rpt";

                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptCustomer.ReportName = "ChallanNew.rpt";
                        reportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        rptCustomer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        reportName = ReportNameInvoice[0].ToString() + ".rpt";
                        
                        
                    }

                    rptCustomer.ReportPath = Program.oGlobal.RptPath;
                    // Only the first of the ten parameter slots is filled, with the machine id;
                    // both the direct print and the viewer get the count 3.
                    rptCustomer.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // The export setting is read only for invoice prints, with "F" as the
                        // default.
                        rptCustomer.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ExportFlag", "F");
                    }
                    string[] pram = new string[10];
                    pram[0] = Program.oGlobal.MacId.ToString();

                    // Without preview, the static printer call sends the report straight to the
                    // printer and the viewer created above is never shown.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportName, Program.oGlobal.RptPath, 3, pram);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rptCustomer.item[0] = Program.oGlobal.MacId.ToString();
                        rptCustomer.Show();
                    }
                }

            }
            catch (Exception ex)
            {
                // The message joins the form name, the method name from reflection, and the
                // exception text and source; it is shown first and then logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Both amount boxes share the same decimal key filter.
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits and backspace (code 8), plus a single decimal point. A '.' is
        /// accepted only while the box has none: typing '.' into "12" is allowed, but typing '.'
        /// into "12.5" is blocked. Setting e.Handled to true stops the key from reaching the text
        /// box. Only typed keys pass through this filter; text set in code is not checked.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.') == true)
                {
                    // Codes 48 to 57 are the characters '0' to '9'; the non-short-circuit & gives
                    // the same result here as && would.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) & e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) & e.KeyChar != 8 & e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Every change to the transport text reloads the grid, without the FilterFlag
                // check the combo handlers use.
                Fill_InviceGridView();
                
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes one SMS text file for each ticked invoice. Unlike printing, it does not check
        /// whether a row is visible. It joins the IDs into a comma list, reads the matching
        /// invoices and accounts, and fills the message template from the invoice number, date,
        /// bill amount and company name. Each message is saved as a one-line .csv file that starts
        /// with the customer's mobile number.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int allrow = dataGridView1.Rows.Count;
                string l_InvoiceId = "";
                int j = 0;
                for (int i = 0; i < allrow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long gridid = 0;
                        gridid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Each ID is followed by a comma, so ticked IDs 5 and 9 build "5,9,", and
                        // the trim below makes it "5,9".
                        l_InvoiceId = l_InvoiceId + gridid.ToString() + ",";
                        j = j + 1;
                    }
                }
                if (j > 0)
                {
                    // The trailing comma is removed only when at least one row was ticked, which
                    // keeps Substring away from an empty string.
                    l_InvoiceId = l_InvoiceId.Substring(0, l_InvoiceId.Length - 1);
                }
                else
                {
                    l_InvoiceId = "";
                }

                List<ABM6_Account.Account> oAccountList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oInvoiceList = new List<ABM6_Invoice.Defination.Invoice>();
                if (l_InvoiceId != "")
                {
                    // The account list is filled through ref alongside the invoice list. The loop
                    // below uses the same index i for both, so entry i of each list must belong to
                    // the same invoice.
                    oInvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref oAccountList, l_InvoiceId);
                    for (int i = 0; i < oInvoiceList.Count; i++)
                    {
                        string sms = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The built-in template is passed to INIRead as its default, and the
                        // company's SMS1 setting takes its place when present.
                        sms = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", sms);
                        // The output line starts with "mobile," so the file reads as the number
                        // followed by the message.
                        string smsout = oAccountList[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool Flag = sms.Contains("@");
                        // Each pass copies the text up to the next '@', then replaces that
                        // placeholder and keeps the space after it. For example, "Your bill no
                        // @Invno dated" with invoice 57 gives "Your bill no 57 dated". The loop
                        // ends when no '@' remains, and the text after it is kept.
                        for (int ff = 0; Flag == true; ff++)
                        {
                            string str = "";
                            int j1 = sms.IndexOf("@");
                            str = sms.Substring(0, j1);
                            smsout += str;
                            sms = sms.Substring(j1);
                            string rest = sms;
                            // Because sms now starts with '@', a found space always lies at
                            // position 1 or later; -1 means the placeholder is the last word of
                            // the template.
                            int j2 = sms.IndexOf(" ");
                            if (j2 > 0)
                            {
                                str = sms.Substring(0, j2);
                                // The matches are case-sensitive, and the amount tag is lowercase
                                // "@invamt"; a template written as "@InvAmt" falls through to the
                                // unknown-placeholder copy below.
                                if (str == "@Invno")
                                {
                                    smsout = smsout + oInvoiceList[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    // Cutting at j2 keeps the space that follows the placeholder
                                    // in sms, and that space is copied with the next plain-text
                                    // chunk.
                                    sms = sms.Substring(j2);
                                }
                                else if (str == "@Invdate")
                                {
                                    smsout = smsout + oInvoiceList[i].Date__IM_Date.ToShortDateString() + " ";
                                    sms = sms.Substring(j2);
                                }
                                else if (str == "@invamt")
                                {
                                    smsout = smsout + oInvoiceList[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    sms = sms.Substring(j2);
                                }
                                if (sms == "@Cmpname")
                                {
                                    sms = "";
                                    smsout += Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // With no space left, the placeholder is the end of the template;
                                // only "@Cmpname" is replaced there, so "is Due @Cmpname" ends
                                // with the company name.
                                if (sms == "@Cmpname")
                                {
                                    sms = "";
                                    smsout += Program.CmpName.ToString();
                                }
                            }
                            // Text starting with an unknown placeholder is copied as it is.
                            if (sms == rest)
                            {
                                // An unknown tag is copied up to its space, or whole when it is
                                // last; "@Foo bar" copies "@Foo" and leaves " bar" for the next
                                // pass.
                                int j3 = j2 > 0 ? j2 : sms.Length;
                                smsout += sms.Substring(0, j3);
                                sms = sms.Substring(j3);
                            }
                            Flag = sms.Contains("@");
                        }
                        // Appends the plain text that follows the last placeholder, or an empty
                        // string when the template ended with "@Cmpname".
                        smsout += sms;
                        string folderName = AppDomain.CurrentDomain.BaseDirectory;
                        if (!System.IO.Directory.Exists(folderName + "\\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(folderName + "\\SMS");
                            // The Outbox check sits inside the branch that creates SMS, so Outbox
                            // is made only in the same run that creates the SMS folder; the files
                            // are written to SMS itself.
                            if (!System.IO.Directory.Exists(folderName + "\\SMS\\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(folderName + "\\SMS\\Outbox");
                            }
                        }
                        // Builds a stamp of year, two-digit month, two-digit day, an underscore,
                        // and two-digit hour, minute and second, giving 15 characters.
                        string d = string.Concat(new object[] { System.DateTime.Now.Date.Year, System.DateTime.Now.Date.Month.ToString("00"), System.DateTime.Now.Date.Day.ToString("00"), "_", DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00") });
                        // The name is company code, stamp and invoice number. Two invoices saved
                        // in the same second get different names as long as their InvNo values
                        // differ.
                        string path = folderName + @"SMS\" + Program.CmpCode.ToString() + "_" + d + "_" + oInvoiceList[i].InvNo__IM_InvNo.ToString() + ".csv";
                        // FileMode.Create replaces any file that already has the same name.
                        System.IO.FileStream fKotLog = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter m_KotLogWriter = new System.IO.StreamWriter(fKotLog);
                        m_KotLogWriter.WriteLine(smsout);
                        m_KotLogWriter.Close();
                    }
                    // The success message appears once, after all files are written, and it is not
                    // shown when no row was ticked.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Payment days accept only digits and backspace, so no sign or decimal point can
                // be typed.
                if ((e.KeyChar < 48 || e.KeyChar > 57) & e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
               
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is reloaded only while FilterFlag is "T"; with any other value,
                // changing the selection leaves the grid as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Follows the same FilterFlag rule as the cash/credit filter.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Updates the received-challan flag of one invoice. When CurrentRowFlag is "T",
        /// Get_Selected_Invoices must report exactly one ticked row and sets GvId. Otherwise the
        /// current row supplies both intRow and GvId. The flag is then read from the IM_RcvdChallan
        /// cell of row intRow and sent with GvId to Update_challan_RcvdFlag. After that the grid is
        /// refreshed and GvId is reset to 0.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int SelectInvCnt = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelectInvCnt, ref GvId);
                    // Zero ticked rows or more than one are both rejected; all ticks are cleared
                    // so the user can start the selection again.
                    if (SelectInvCnt > 1 || SelectInvCnt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            // Writing 0 into the tick column unticks the row, since
                            // Convert.ToBoolean reads 0 as false.
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else
                    {
                        // The last grid row is never updated; with 10 rows, a current index of 9
                        // returns without any change.
                        if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                // In the "T" branch intRow is not assigned by this method, so the flag comes from
                // whichever row index intRow already holds.
                string Flag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();

                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId,Flag);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                // GvId is cleared after the update so the next click cannot reuse the previous
                // invoice id.
                GvId = 0;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Invoice numbers accept digits, backspace and one '-'; "12" accepts '-', but "12-" blocks
        /// a second one.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) & e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) & e.KeyChar != 8 & e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoice list detail report for the ticked rows. It refuses the whole print if
        /// any ticked, visible row has "reference" in column 5. Get_Selected_Invoices returns the
        /// selection string passed to the staging insert and sets the count l. After printing or
        /// previewing, every tick and the select-all box are cleared.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {

                int c = dataGridView1.Rows.Count;
                string INV = "";

                List<long> mylist2 = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                // intRow is set from the current row, so this method needs a current row before it
                // can reach the selection checks.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string PrintFlag = "";
                int l = 0;


                for (int j = 0; j <= c - 1; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        if (dataGridView1.Rows[j].Visible)
                        {
                            if (dataGridView1[5, j].Value != null)
                            {
                                // A single reference row blocks the print even when other valid
                                // rows are ticked, and nothing is cleared or staged in that case.
                                if (dataGridView1[5, j].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }
                PrintFlag = Get_Selected_Invoices(ref l);
                if (l > 0)
                {
                    // The staging rows are cleared before Insert_Data_In_RptInvoice_Details fills
                    // them, so the report shows only this selection.
                    int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                    i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(PrintFlag);

                    Reports.Master.rptViewerCustomer rptCustomer = new Reports.Master.rptViewerCustomer();
                    rptCustomer.ReportName = "InvoiceListDetail.rpt";
                    INV = "InvoiceListDetail.rpt";

                    rptCustomer.ReportPath = Program.oGlobal.RptPath;
                    rptCustomer.ParameterFieldCount = 3;


                    string[] pram = new string[10];
                    pram[0] = Program.oGlobal.MacId.ToString();

                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(INV, Program.oGlobal.RptPath, 3, pram);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rptCustomer.item[0] = Program.oGlobal.MacId.ToString();
                        rptCustomer.Show();
                    }
                    int allrow = dataGridView1.Rows.Count;
                    // All ticks are cleared only after a successful print or preview, so a failed
                    // run keeps the selection for another try.
                    chkSelectAll.Checked = false;
                    for (int k = 0; k < allrow; k++)
                    {
                        dataGridView1[0, k].Value = 0;
                    }

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the invoice details list, or the GST summary, for the ticked and visible rows,
        /// using the period control's dates for the header. The IDs go to the report as a comma
        /// list in the strIds1 parameter, rather than through the staging rows. Named parameters
        /// also pass the address choice, the payment-days choice, a fixed order "D", the current
        /// year and the registered-type filter.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string sg = "";
                // Totalcount leaves out the last grid row in the reference check, while the ID
                // loop below goes through every row.
                int Totalcount = dataGridView1.Rows.Count - 1;
                for (int j = 0; j < Totalcount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        if (dataGridView1.Rows[j].Visible)
                        {
                            if (dataGridView1[5, j].Value != null)
                            {
                                if (dataGridView1[5, j].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int selrow = 0;
                long[] bb = new long[Totalcount];
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        long gridid = 0;
                        if (dataGridView1.Rows[j].Visible)
                        {
                            gridid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            sg = sg + gridid.ToString() + ",";
                            bb[selrow] = gridid;
                            selrow = selrow + 1;
                        }
                    }
                }
                if (selrow > 0)
                {
                    // Once selrow is positive, sg holds at least one ID and a trailing comma;
                    // trimming it gives a list such as "3,7".
                    if (sg.Length > 0)
                    {
                        sg = sg.Substring(0, sg.Length - 1);
                    }

                    string loadHeader = "Y";
                    if (ChkWithAddress.Checked == true)
                    {
                        loadHeader = "Y";
                    }
                    else
                    {
                        loadHeader = "N";
                    }
                    string PymtDays = "N";
                    if (chkWithPymtDays.Checked == true)
                    {
                        PymtDays = "Y";
                    }
                    else
                    {
                        PymtDays = "N";
                    }
                    Reports.Master.rptViewer rptCustomer = new Reports.Master.rptViewer();
                    rptCustomer.ReportName = "rptInvoiceDetailsList.rpt";
                    // The list choice "GST Summary" swaps in the summary report file, and every
                    // other choice keeps the details report.
                    if (cmbPrintList.Text == "GST Summary")
                    {
                        rptCustomer.ReportName = "rptSalesGSTSummary.rpt";
                    }
                    // Forms "From :  <from>   To :  <to>", with the dates in the current culture's
                    // short date format.
                    string hstr = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                    rptCustomer.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> I = new List<AmisysItem>();
                    I.Add(new AmisysItem("HeaderVisible", 0L, loadHeader, 0d));
                    I.Add(new AmisysItem("strIds1", 0L, sg, 0d));
                    I.Add(new AmisysItem("PymtDaysFlag", 0L, PymtDays, 0d));
                    I.Add(new AmisysItem("OrderBy", 0L, "D", 0d));
                    I.Add(new AmisysItem("CurrentYear", 0L, Program.CurrentYear, 0d));
                    I.Add(new AmisysItem("Header", 0L, hstr, 0d));
                    // The "--ALL--" filter gives an empty sub-header, and any other
                    // registered-type choice is printed as the sub-header.
                    if (cmbRegisterd.Text != "--ALL--")
                    {
                        I.Add(new AmisysItem("SubHeader", 0L, cmbRegisterd.Text.ToString(), 0d));
                    }
                    else
                    {
                        I.Add(new AmisysItem("SubHeader", 0L, "", 0d));
                    }
                    rptCustomer.ParameterList = I;
                    // This report always opens in the viewer; chkPrintPreview is not consulted
                    // here.
                    rptCustomer.Show();
                    int allrow = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int j = 0; j < allrow; j++)
                    {
                        dataGridView1[0, j].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the search box is left empty, it gets its prompt text back, and the grid is rebound
        /// to a fresh view of the full table dt. That drops any search filtering. Colours and
        /// totals are then recalculated for the restored rows.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dtm = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dtm;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Setting the prompt text in code also raises TextChanged, and this check keeps that
            // prompt from being run as a search.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }
       
        /// <summary>
        /// Makes the grid editable only while the current cell is in the tick column and not on the
        /// last row, so every other cell stays read-only. colcount holds the row count, not the
        /// column count.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int colcount = dataGridView1.Rows.Count;
                int columnindex = cell.ColumnIndex;
                int rowindex = cell.RowIndex;
                if (columnindex == 0 && rowindex != colcount - 1)
                {

                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    // Follows the same FilterFlag rule as the other filter combos.
                    Fill_InviceGridView();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the agent-wise outstanding report for the ticked, visible rows. When
        /// chkShowreference is ticked, rows whose column 1 back colour is LightYellow are staged
        /// through Insert_DataFromReference_In_RptInvoice. The other ticked rows are then staged
        /// through Insert_AgentOutsatnding_In_RptInvoiceNew. When the box is not ticked,
        /// LightYellow rows are left out entirely.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string sg = "";
                int selrow = 0;
                int c = dataGridView1.Rows.Count;
                
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                sg = "";
                if (chkShowreference.Checked == true)
                {
                    for (int j = 0; j < c; j++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, j].Value))
                        {
                            long gridid = 0;
                            // Colours are compared through their ToString text, so only a cell
                            // whose colour prints the same way as Color.LightYellow counts as a
                            // match.
                            if (dataGridView1[1, j].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[j].Visible)
                                {
                                    gridid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                    sg = sg + gridid.ToString() + ",";
                                    selrow = selrow + 1;
                                }
                            }
                        }
                    }
                    if (selrow > 0)
                    {
                        sg = sg.Substring(0, sg.Length - 1);
                        i = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(sg);
                    }
                    else
                    {
                        sg = "";
                    }
                }

                
                    // sg is cleared between the two passes, but selrow is not, so it still counts
                    // rows from the first pass.
                    sg = "";
           
                for (int j = 0; j < c; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        long gridid = 0;
                        if (!dataGridView1[1, j].Style.BackColor.ToString().Equals(Color.LightYellow.ToString()))
                        {
                            if (dataGridView1.Rows[j].Visible)
                            {
                                gridid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                sg = sg + gridid.ToString() + ",";
                                selrow = selrow + 1;
                            }
                        }
                    }
                }
                // With only LightYellow rows ticked, for example two of them, selrow is 2 but sg
                // is empty, so the second insert is skipped and the report still opens.
                if (selrow > 0)
                {
                    if (sg.Length > 0)
                    {
                        sg = sg.Substring(0, sg.Length - 1);
                        Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(sg, "");
                    }
                    else
                    {
                        sg = "";
                    }
                }
                else
                {
                    sg = "";
                   
                    // The warning appears only when neither pass found a row, and it returns
                    // before any viewer is created.
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Reports.Master.rptViewerCustomer rptCustomer = new Reports.Master.rptViewerCustomer();

                rptCustomer.ReportName = "AgentWiseOutstanding.rpt";
                rptCustomer.ReportPath = Program.oGlobal.RptPath;

                rptCustomer.ParameterFieldCount = 3;
                // The report always opens in the viewer, with the machine id as its only filled
                // parameter.
                rptCustomer.item[0] = Program.oGlobal.MacId.ToString();
                rptCustomer.Show();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
