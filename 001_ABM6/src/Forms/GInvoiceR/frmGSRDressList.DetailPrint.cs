/*
 * Prints the invoices ticked in dataGridView1 and handles the form's smaller events. For most
 * reports, the ticked IM_Id values are collected, the data layer's report table is cleared with
 * Delete_rpt_invoice(0), one or more rows per invoice are inserted, and a Crystal report is then
 * sent to the printer or shown in a preview depending on chkPrintPreview. btnSendSMS_Click expands
 * a text template for each ticked invoice and writes one CSV line per invoice under the
 * application folder. The other handlers filter keystrokes in numeric boxes, reload the grid when
 * filters change, set a challan's received flag and run or reset the grid search. The methods
 * share the form fields itemType, ReportNameInvoice, Originaldup, intRow, GvId and dt, and most
 * catch any exception, then show it and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace ABM_6.Forms.GInvoiceR
{
    using ABM_6.Reports.Master;
    using ClassLibrary1;
    using Weldano;
    using ABM6_Invoice.Defination;
    using ABM6_Account;

    public partial class frmGSRDressList : Form
    {
        /// <summary>
        /// Prints every ticked row, visible or hidden, with one report per name in
        /// ReportNameInvoice for invoices. For example, two ticked invoices and a type dialog that
        /// returns itemType {Original, Duplicate} give four inserts and then two reports, each
        /// paired by index with its type. If PrintFlag is "Invoice" but InvTypeOption is not "T",
        /// the dialog is skipped and itemType and ReportNameInvoice keep whatever an earlier call
        /// left in them.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(String PrintFlag)
        {
            try
            {
                Int32 Count = dataGridView1.Rows.Count;
                string reportpath = "";
                string ReportName1 = "";
                List<long> Id = new List<long>();
                DataGridViewRow SelectedRow = new DataGridViewRow();
                // intRow is a form field that btnRCVD_Click also reads, so this records the
                // current row's index for later use.
                SelectedRow = dataGridView1.CurrentRow;
                intRow = SelectedRow.Index;
                // Column 0 is the tick box. Convert.ToBoolean returns false for null and for the
                // (object)0 that other methods write, so unticked rows are skipped.
                for (Int32 i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Id.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }

                Int32 count = Id.Count;
                // With no ticked row the method warns and returns before any data-layer call, so
                // the report table is left untouched.
                if (count == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // This runs once per print, before any InsertData_FromInvoice_ToRptInvoice call
                // below.
                Int32 Del = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Invoice objInvoice = new Invoice();
                // The starting 'T' is never used, because each pass of the loop below replaces it
                // with 'Y' or 'N' from ChkWithAddress.
                char WithAddress = 'T';
                // The INI key DBSalesRGInvoiceList/InvTypeOption defaults to "", and only the
                // value "T" opens the copy-type dialog.
                reportpath = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (reportpath.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objinvoiceMultiType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        objinvoiceMultiType.ShowDialog();
                        // The dialog supplies two parallel arrays: item, holding the copy types,
                        // and ReportNameInvoice, holding report file names without the ".rpt". An
                        // empty item array cancels the print, but only after the report table
                        // above has already been cleared.
                        itemType = objinvoiceMultiType.item;
                        ReportNameInvoice = objinvoiceMultiType.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Challan, Transport and Packing Slip prints insert a single row per invoice,
                    // always tagged "Original".
                    Originaldup = "Original";
                }
                for (Int32 i = 0; i < count; i++)
                {
                    String TransportName = "";
                    Int64 Id1 = long.Parse(Id[i].ToString());

                    if (ChkWithAddress.Checked)
                    {
                        WithAddress = 'Y';
                    }
                    else
                    {
                        WithAddress = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // One insert is made per copy type for each invoice, so three invoices
                        // with two types give six rows.
                        for (Int32 j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id1, Originaldup, TransportName, PrintFlag, WithAddress);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id1, Originaldup, TransportName, PrintFlag, WithAddress);
                    }
                }
                // count was already checked to be nonzero above, so this block always runs.
                if (count != 0)
                {
                    rptViewerCustomer Customer = new rptViewerCustomer();
                    Customer.ReportPath = Program.oGlobal.RptPath;
                    Customer.ParameterFieldCount = 3;
                    // Only para[0] (the machine id) and, in the invoice loop, para[1] are filled;
                    // the remaining slots stay null.
                    String[] para = new String[10];
                    para[0] = Program.oGlobal.MacId.ToString();
                    // Challan and Packing Slip both use ChallanNew.rpt. Packing Slip passes 2
                    // instead of 3 as the third argument to MyDirect_PrintToPrinter.
                    if (PrintFlag == "Challan")
                    {
                        Customer.ReportName = "ChallanNew.rpt";
                        ReportName1 = "ChallanNew.rpt";
                        // The else-if test is always true when it is reached, so exactly one of
                        // direct print or preview happens.
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName1.ToString(), Program.oGlobal.RptPath, 3, para);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            Customer.item[0] = Program.oGlobal.MacId.ToString();
                            Customer.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        Customer.ReportName = "Transport.rpt";
                        ReportName1 = "Transport.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName1.ToString(), Program.oGlobal.RptPath, 3, para);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            Customer.item[0] = Program.oGlobal.MacId.ToString();
                            Customer.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        Customer.ReportName = "ChallanNew.rpt";
                        ReportName1 = "ChallanNew.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName1.ToString(), Program.oGlobal.RptPath, 2, para);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            Customer.item[0] = Program.oGlobal.MacId.ToString();
                            Customer.Show();
                        }
                    }
                    else
                    {
                        // Any PrintFlag other than the three named ones lands here. Because
                        // itemType[i] is read at the same index as ReportNameInvoice[i], itemType
                        // must be at least as long as ReportNameInvoice.
                        for (Int32 i = 0; ReportNameInvoice.Length > i; i++)
                        {
                            // A new viewer is created for each report name, so in preview mode
                            // each report opens in its own window.
                            Customer = new rptViewerCustomer();
                            Customer.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            ReportName1 = ReportNameInvoice[i].ToString() + ".rpt";
                            Customer.ReportPath = Program.oGlobal.RptPath;
                            Customer.ParameterFieldCount = 3;
                            if (!chkPrintPreview.Checked)
                            {
                                // para is reused on every pass, and slot 1 is overwritten with
                                // that pass's copy type before printing.
                                para[0] = Program.oGlobal.MacId.ToString();
                                para[1] = itemType[i].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(ReportName1.ToString(), Program.oGlobal.RptPath, 3, para);
                            }
                            else if (chkPrintPreview.Checked)
                            {
                                Customer.item[0] = Program.oGlobal.MacId.ToString();
                                Customer.item[1] = itemType[i].ToString();
                                Customer.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message has the shape "Err ~ <form Name> ~  <method>()  :   <exception
                // message> Source : <source>", and the same text is shown and logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show("" + LogMessage + "");
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
          
        /// <summary>
        /// Works like Read_InvoiceData_ToPrintNew1, with three differences: it skips hidden rows,
        /// it opens only one report (the first name in ReportNameInvoice for invoices), and it
        /// always passes 3 as the third argument when printing directly.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(String PrintFlag)
        {
            try
            {
                Int32 Count = dataGridView1.Rows.Count;
                String reportpath = "";
                String ReportName1 = "";
                List<Int64> Id = new List<long>();
                for (Int32 i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Rows hidden by the grid search are left out, even when they are ticked.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Id.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }

                Int32 count = Id.Count;
                if (count == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Int32 Del = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Invoice objInvoice = new Invoice();
                char WithAddress = 'T';
                reportpath = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (reportpath.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objinvoiceMultiType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        objinvoiceMultiType.ShowDialog();
                        itemType = objinvoiceMultiType.item;
                        ReportNameInvoice = objinvoiceMultiType.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                for (Int32 i = 0; i < count; i++)
                {
                    String TransportName = "";
                    Int64 Id1 = long.Parse(Id[i].ToString());

                    if (ChkWithAddress.Checked)
                    {
                        WithAddress = 'Y';
                    }
                    else
                    {
                        WithAddress = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        for (Int32 j = 0; j < itemType.Length; j++)
                        {
                            // Originaldup is a form field, so after this loop it holds the last
                            // copy type in itemType.
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id1, Originaldup, TransportName, PrintFlag, WithAddress);
                        }
                    }
                    else 
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id1, Originaldup, TransportName, PrintFlag, WithAddress);
                    }

                }
                if (count != 0)
                {
                    rptViewerCustomer Customer = new rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        Customer.ReportName = "ChallanNew.rpt";
                        ReportName1 = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        Customer.ReportName = "Transport.rpt";
                        ReportName1 = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        Customer.ReportName = "ChallanNew.rpt";
                        ReportName1 = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Only the first dialog report name is used, even when the inserts above
                        // covered several copy types.
                        Customer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName1 = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    Customer.ReportPath = Program.oGlobal.RptPath;
                    Customer.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is read only for invoices, and it defaults to "F" when the
                        // INI key is missing.
                        Customer.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ExportFlag", "F");
                    }
                    String[] para = new String[10];
                    // In this method the report receives only the machine id; no copy type is
                    // passed.
                    para[0] = Program.oGlobal.MacId.ToString();

                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName1.ToString(), Program.oGlobal.RptPath, 3, para);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        Customer.item[0] = Program.oGlobal.MacId.ToString();
                        Customer.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show("" + LogMessage + "");
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

      

        /// <summary>
        /// This handler and txtAmountTo_KeyPress share KeyPressValidation, so both boxes accept the
        /// same keys.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show("" + LogMessage + "");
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show("" + LogMessage + "");
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the digits '0' to '9' (codes 48 to 57), backspace (8) and a decimal point
        /// (46), and the point only while the text does not already hold one. For example, typing
        /// '.' into "125" is allowed, but typing it into "12.5" is rejected. It checks only the key
        /// being typed, not the text already in the box.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != (char)8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != (char)8 && e.KeyChar != (char)46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show("" + LogMessage + "");
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every keystroke in txtTransport reloads the grid through Fill_InviceGridView.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show("" + LogMessage + "");
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Collects all ticked IM_Id values, visible or not, into a list such as "12,15,20". It
        /// fetches those invoices and fills lstAccount through the ref argument, then writes one
        /// CSV file per invoice that holds the customer's mobile number, a comma and the expanded
        /// message. lstAccount[i] is paired with lstInvoice[i] by position.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 Count = dataGridView1.Rows.Count;
                String Id = "";
                Int32 CountId = 0;
                for (Int32 i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 Idl = 0;
                        Idl = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        Id = Id + Idl.ToString() + ",";
                        CountId = CountId + 1;
                    }
                }
                if (CountId > 0)
                {
                    // Removes the trailing comma, so "12,15," becomes "12,15".
                    Id = Id.Substring(0, Id.Length - 1);
                }
                else
                {
                    Id = "";
                }
                List<Account> lstAccount = new List<Account>();
                List<Invoice> lstInvoice = new List<Invoice>();
                // With nothing ticked, nothing is read or written and no message is shown.
                if (Id != "")
                {
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, Id);
                    for (Int32 i = 0; i < lstInvoice.Count; i++)
                    {
                        String defaultSMS = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template comes from the INI key SMS/SMS1, falling back to
                        // defaultSMS, and it is read again for each invoice.
                        String SMS = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", defaultSMS);
                        // The output starts with "mobile," so that each file holds one line in the
                        // form "mobile,message".
                        String s = lstAccount[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        Boolean flag = SMS.Contains("@");
                        // Placeholders are matched only when followed by a space, so "@Invno," or
                        // "@Invdate." is not recognised and is copied as plain text; only
                        // "@Cmpname" may end the template, and only as its whole remaining tail.
                        while (flag)
                        {
                            String temp = "";
                            int first, second;
                            // The loop runs only while the text holds an '@', so IndexOf finds
                            // one on every pass.
                            first = SMS.IndexOf("@");
                            // The text before the '@' is copied unchanged, and the working text is
                            // cut to begin at the '@'.
                            temp = SMS.Substring(0, first);
                            s = s + temp;
                            SMS = SMS.Substring(first);
                            String start = SMS;
                            // The working text starts with '@', so a space can never be at index
                            // 0. A value above 0 marks the end of a word-style placeholder, and -1
                            // means no space is left.
                            second = SMS.IndexOf(" ");
                            if (second > 0)
                            {
                                temp = SMS.Substring(0, second);
                                // Each matched placeholder is replaced by its invoice value plus a
                                // space, and the placeholder is then dropped from the working
                                // text.
                                if (temp == "@Invno")
                                {
                                    s = s + lstInvoice[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMS = SMS.Substring(second);
                                }
                                else if (temp == "@Invdate")
                                {
                                    s = s + lstInvoice[i].Date__IM_Date.ToShortDateString() + " ";
                                    SMS = SMS.Substring(second);
                                }
                                else if (temp == "@invamt")
                                {
                                    s = s + lstInvoice[i].BillAmt__IM_BillAmt + " ";
                                    SMS = SMS.Substring(second);
                                }
                                if (SMS == "@Cmpname")
                                {
                                    SMS = "";
                                    s = s + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // With no space left, the tail is replaced by the company name
                                // only when it is exactly "@Cmpname". Any other tail is handled by
                                // the '@' copy step below.
                                if (SMS == "@Cmpname")
                                {
                                    SMS = "";
                                    s = s + Program.CmpName.ToString();
                                }
                            }
                            // If no step consumed anything, for example "@Foo bar" or "@Cmpname
                            // thanks", the '@' is copied as a literal and skipped. Every pass
                            // therefore shortens the text, which lets the loop end.
                            if (SMS == start)
                            {
                                s = s + "@";
                                SMS = SMS.Substring(1);
                            }
                            flag = SMS.Contains("@");
                        }
                        // Whatever follows the last '@' is appended unchanged.
                        s = s + SMS;
                        String folderZip = AppDomain.CurrentDomain.BaseDirectory;

                        // The Outbox subfolder is created only on the same pass that creates the
                        // SMS folder, and the file below is written to SMS itself.
                        if (!System.IO.Directory.Exists(folderZip + "\\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(folderZip + "\\SMS");
                            if (!System.IO.Directory.Exists(folderZip + "\\SMS\\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(folderZip + "\\SMS\\Outbox");
                            }
                        }

                        // Builds a timestamp of year, month, day, '_', hour, minute and second.
                        // Every part except the year is padded to two digits, so month 3 becomes
                        // "03".
                        object[] D = new object[7];
                        D[0] = DateTime.Now.Date.Year;
                        D[1] = DateTime.Now.Date.Month.ToString("00");
                        D[2] = DateTime.Now.Date.Day.ToString("00");
                        D[3] = "_";
                        D[4] = DateTime.Now.Hour.ToString("00");
                        D[5] = DateTime.Now.Minute.ToString("00");
                        D[6] = DateTime.Now.Second.ToString("00");
                        string TempTime = string.Concat(D);

                        // The file name is company code, timestamp and invoice number. Two
                        // invoices written in the same second still get different names when their
                        // InvNo values differ, and FileMode.Create overwrites any file with the
                        // same name.
                        String TempFileName = folderZip + "SMS\\" + Program.CmpCode.ToString() + "_" + TempTime + "_" + lstInvoice[i].InvNo__IM_InvNo.ToString()+ ".csv";

                        System.IO.FileStream fs = new System.IO.FileStream(TempFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter m_streamWriter = new System.IO.StreamWriter(fs);
                        m_streamWriter.WriteLine(s);
                        m_streamWriter.Close();
                    }
                    // A single success message follows all the files.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show("" + LogMessage + "");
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
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != (char)8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show("" + LogMessage + "");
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show("" + LogMessage + "");
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid reloads only while FilterFlag is "T"; for any other value the change is
                // ignored.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show("" + LogMessage + "");
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Follows the same FilterFlag rule as cmbCashCredit_SelectedIndexChanged.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show("" + LogMessage + "");
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the current IM_RcvdChallan cell of one invoice back through
        /// Update_challan_RcvdFlag. When CurrentRowFlag is "T", the invoice must be the only ticked
        /// row. Otherwise it is the current row, but never the grid's last row.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 CountCheck = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices reports the tick count and sets GvId. This method does
                    // not assign intRow on this path, so the IM_RcvdChallan cell below is read
                    // from whichever row intRow holds.
                    Get_Selected_Invoices(ref CountCheck, ref GvId);
                    if (CountCheck > 1  || CountCheck == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // After a wrong selection every tick is cleared, so the user starts again
                        // from an empty choice.
                        for (int k = 0; k < dataGridView1.Rows.Count; k++)
                        {
                            dataGridView1[0, k].Value = (object)0;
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
                    else if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }

                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                String Rcvd = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, Rcvd);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                // GvId is reset so that no later call sees the updated invoice's id.
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show("" + LogMessage + "");
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits, backspace and a single '-' (45), which is allowed only while the text
        /// does not already contain one.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != (char)8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != (char)8 && e.KeyChar != (char)45)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show("" + LogMessage + "");
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceListDetail.rpt for the ticked rows. If any visible ticked row has
        /// "reference" in column 5, the print is refused. The rows for the report are staged
        /// through Insert_Data_In_RptInvoice_Details, after the report table is cleared.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                Int32 Count = dataGridView1.Rows.Count;
                string reportpath = "";
                DataGridViewRow SelectedRow = new DataGridViewRow();
                SelectedRow = dataGridView1.CurrentRow;
                intRow = SelectedRow.Index;
                String Param = "";
                Int32 CountCheck = 0;
                for (Int32 i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Column 5 is read by position, not by name, so reordering the grid
                            // columns changes which value is tested.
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
                // Get_Selected_Invoices returns the selection as a parameter string and sets
                // CountCheck to the number of rows it took.
                Param = Get_Selected_Invoices(ref CountCheck);
                if (CountCheck > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                
                Int32 Del = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Int32 Insert = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(Param);
                rptViewerCustomer Customer = new rptViewerCustomer();
                Customer.ReportName = "InvoiceListDetail.rpt";
                reportpath = "InvoiceListDetail.rpt";
                Customer.ReportPath = Program.oGlobal.RptPath;
                Customer.ParameterFieldCount = 3;
                String[] para = new String[10];
                para[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(reportpath.ToString(), Program.oGlobal.RptPath, 3, para);
                }
                else if (chkPrintPreview.Checked)
                {
                        Customer.item[0] = Program.oGlobal.MacId.ToString();
                        Customer.Show();
                }

                // After printing, every tick and the select-all box are cleared, so the next print
                // starts with no selection.
                Int32 CountRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (Int32 i = 0; i < CountRow; i++)
                {
                    dataGridView1[0, i].Value = (object)0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show("" + LogMessage + "");
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the invoice details list, or the GST summary when cmbPrintList reads "GST
        /// Summary", for the visible ticked rows. Instead of staging rows in the report table, it
        /// passes the ids and options to rptViewer as named parameters. It always previews and
        /// never looks at chkPrintPreview.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                String Param = "";
                // This reference check stops one row before the last, while the id loop below
                // covers every row.
                Int32 Count = dataGridView1.Rows.Count - 1;

                for (Int32 i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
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

                DateTime fDt = amPeriod.FromDate;
                DateTime tDt = amPeriod.ToDate;

                Int32 CountCheck = 0;
                // Builds a comma list of visible ticked ids, such as "5,9," for two rows.
                for (Int32 i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Int64 Idl = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Param = Param + Idl.ToString() + ",";
                            CountCheck = CountCheck + 1;
                        }
                    }
                }
                if (CountCheck > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Param.Length > 0)
                {
                    // Removes the trailing comma, so "5,9," becomes "5,9".
                    Param = Param.Substring(0, Param.Length - 1);
                }

                String HeaderVisible = "Y";
                // HeaderVisible follows ChkWithAddress and PymtDaysFlag follows chkWithPymtDays,
                // each as "Y" or "N".
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                String PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    PymtDaysFlag = "Y";
                }
                else
                {
                    PymtDaysFlag = "N";
                }

                rptViewer rpt = new rptViewer();
                rpt.ReportName = "rptInvoiceDetailsList.rpt";
                if (cmbPrintList.Text == "GST Summary")
                {
                    rpt.ReportName = "rptSalesGSTSummary.rpt";
                }

                // The heading shows the amPeriod range in the short date format.
                String heading = "From :  " + fDt.ToShortDateString() + "   To :  " + tDt.ToShortDateString();

                rpt.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> paraList = new List<AmisysItem>();
                // Each parameter is passed by name with a string value. OrderBy is always "D", and
                // SubHeader is empty when cmbRegisterd shows "--ALL--".
                paraList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0.0));
                paraList.Add(new AmisysItem("strIds1", 0, Param, 0.0));
                paraList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0.0));
                paraList.Add(new AmisysItem("OrderBy", 0, "D", 0.0));
                paraList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0.0));
                paraList.Add(new AmisysItem("Header", 0, heading, 0.0));
                if (cmbRegisterd.Text != "--ALL--")
                {
                    paraList.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0.0));
                }
                else
                {
                    paraList.Add(new AmisysItem("SubHeader", 0, "", 0.0));
                }
                rpt.ParameterList = paraList;
                
                rpt.Show();

                
                Int32 CountRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (Int32 i = 0; i < CountRow; i++)
                {
                    dataGridView1[0, i].Value = (object)0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show("" + LogMessage + "");
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // When the box is left empty, the placeholder text is put back and the grid is
                // rebound to a fresh, unfiltered view of dt. Setting the placeholder first raises
                // TextChanged, but txtSerch_TextChanged skips that value, so no search runs.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    // Set_Color_CalculateTotal runs after the rebind so that colours and totals
                    // match the restored rows.
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show("" + LogMessage + "");
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Every change except the placeholder text runs a search over dt through
            // AmiGridView.Serch_New. This handler has no try block of its own.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }
    }
}
