/*
 * Handles the invoice list's printing, SMS file export, challan-received marking and
 * agent-commission actions, along with key filters and refresh handlers for the form's text boxes
 * and combo boxes. The two print methods collect IM_Id values from checked grid rows and clear a
 * report table through Program.ObjInvoiceDL. They insert rows for each invoice, then print an .rpt
 * report directly or open it in a viewer, depending on chkPrintPreview. The SMS handler fills a
 * template from the company INI file with invoice and account data and writes one CSV file per
 * invoice. Form fields such as intRow, GvId, itemType, ReportNameInvoice and Originaldup carry
 * state between these handlers and the rest of the partial class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Forms;
using ABM_6.Reports.Master;
using ClassLibrary1;
using ABM6_Invoice.Defination;
using ABM6_Account;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceList1 : Form
    {
        #region For Printing

        /// For Printing
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            // Prints the checked invoices as the report kind named by PrintFlag ("Invoice",
            // "Challan", "Transport" or "Packing Slip"). For "Invoice" it prints one report per
            // chosen copy type, where Read_InvoiceData_ToPrintNew prints a single report. Any
            // exception, including one from a null CurrentRow below, ends in the catch, which
            // shows and logs the message.
            try
            {
                int count = dataGridView1.Rows.Count;
                string Str1 = "";
                string str2 = "";
                List<long> vouNoList = new List<long>();
                DataGridViewRow dgRow = new DataGridViewRow();
                // Reading Index throws when the grid has no current row; the index is kept in the
                // form field intRow.
                dgRow = dataGridView1.CurrentRow;
                intRow = dgRow.Index;

                // Column 0 holds the row's check box. Unlike Read_InvoiceData_ToPrintNew, this
                // loop does not test Visible, so checked rows hidden by a filter are printed as
                // well.
                for (int i = 0; i < count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // IM_Id must parse as a long; a blank or non-numeric cell throws and
                        // aborts the whole print through the catch.
                        vouNoList.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int cnt = vouNoList.Count;
                if (cnt == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                #region if For Invoice
                // The report table is cleared before any rows are added, so the printed report
                // holds only the invoices chosen in this call.
                int i1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objDefInvoice = new ABM6_Invoice.Defination.Invoice();
                Char WithAdd = 'T';
                // The InvTypeOption key decides whether the copy-type picker is shown. With any
                // value other than "T", itemType and ReportNameInvoice keep whatever they held
                // from an earlier call.
                Str1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (Str1.ToString() == "T")
                    {
                        // The picker is modal, so itemType and ReportNameInvoice are read only
                        // after the user closes it. An empty itemType means nothing was chosen,
                        // and the print stops before any row is inserted.
                        Forms.Invoice.frmInvoiceMultiTypeNew frm = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        frm.ShowDialog();
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                    }
                }
                else
                {
                    // Every non-invoice print inserts its rows with the single copy label
                    // "Original".
                    Originaldup = "Original";
                }
                for (int i = 0; i < cnt; i++)
                {
                    // str2 is reset for each invoice because it carries the rate option into the
                    // insert here, and it is reused later as the report file name.
                    str2 = "";
                    long ID = long.Parse(vouNoList[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // For challans and packing slips, an unticked "with rate" box passes
                        // "False" to the insert; otherwise an empty string is passed.
                        if (this.chkwithRate.Checked == false)
                        {
                            str2 = "False";
                        }
                    }
                    // WithAdd becomes 'Y' or 'N' from the address check box before every insert,
                    // so its initial 'T' is never passed on.
                    if (ChkWithAddress.Checked == true)
                    {
                        WithAdd = 'Y';
                    }
                    else
                    {
                        WithAdd = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // Each invoice is inserted once per copy type. For example, two invoices
                        // with the copy types Original and Duplicate give four insert calls.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(ID, Originaldup, str2, PrintFlag, WithAdd);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(ID, Originaldup, str2, PrintFlag, WithAdd);
                    }

                }

                if (cnt != 0)
                {
                    // The viewer is prepared even for direct printing, where it is never shown.
                    // item holds the values handed to the report, with the machine id first.
                    rptViewerCustomer frm = new rptViewerCustomer();
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.ParameterFieldCount = 3;
                    string[] item = new String[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        str2 = "ChallanNew.rpt";
                        // With preview unticked, the static MyDirect_PrintToPrinter sends the
                        // report straight to the printer. With preview ticked, the viewer opens
                        // without blocking, so this method returns while the window stays open.
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(str2, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            frm.item[0] = Program.oGlobal.MacId.ToString();
                            frm.Show();
                        }
                    }

                    else if (PrintFlag == "Transport")
                    {
                        frm.ReportName = "Transport.rpt";
                        str2 = "Transport.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(str2, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            frm.item[0] = Program.oGlobal.MacId.ToString();
                            frm.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        str2 = "ChallanNew.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            // Packing slips reuse ChallanNew.rpt, but this direct print call
                            // passes a parameter count of 2 where the other kinds pass 3.
                            rptViewerCustomer.MyDirect_PrintToPrinter(str2, Program.oGlobal.RptPath, 2, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            frm.item[0] = Program.oGlobal.MacId.ToString();
                            frm.Show();
                        }
                    }
                    else
                    {
                        // One report is produced per entry of ReportNameInvoice, and itemType[j]
                        // goes into the second value. Both arrays are indexed by the same j, so
                        // itemType needs at least as many entries as ReportNameInvoice.
                        for (int j = 0; j < ReportNameInvoice.Length; j++)
                        {
                            // A fresh viewer is created for each report, so previewing two copy
                            // types leaves two separate windows open.
                            frm = new rptViewerCustomer();
                            frm.ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            str2 = ReportNameInvoice[j].ToString() + ".rpt";
                            frm.ReportPath = Program.oGlobal.RptPath;
                            frm.ParameterFieldCount = 3;
                            if (!chkPrintPreview.Checked)
                            {
                                // The same item array serves every pass; item[1] is overwritten
                                // each time, so each direct print gets only its own copy type.
                                item[0] = Program.oGlobal.MacId.ToString();
                                item[1] = itemType[j].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(str2, Program.oGlobal.RptPath, 3, item);

                            }
                            else if (chkPrintPreview.Checked)
                            {
                                frm.item[0] = Program.oGlobal.MacId.ToString();
                                frm.item[1] = itemType[j].ToString();
                                frm.Show();

                            }

                        }

                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The log text joins the form name, method name, message and source with "~"
                // separators; the same text is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Follows the same flow as Read_InvoiceData_ToPrintNew1, with three differences. Only
        /// visible checked rows are taken. An invoice print opens one report, named by
        /// ReportNameInvoice[0], with no copy-type value. For invoices the viewer's ExportFlag is
        /// read from the INI file.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int count = dataGridView1.Rows.Count;
                string Str1 = "";
                string str2 = "";
                List<long> vouNoList = new List<long>();
                //Add row selected in list
                for (int i = 0; i < count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Hidden rows are skipped, so checked invoices that a filter has taken out
                        // of view are left out of the print.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            vouNoList.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int cnt = vouNoList.Count;
                //check rows are selected or not
                if (cnt == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //delete temp invoice table for printing
                int i1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objDefInvoice = new ABM6_Invoice.Defination.Invoice();
                Char WithAdd = 'T';
                Str1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                //If Flag is Invoice then for copy(s)
                if (PrintFlag == "Invoice")
                {
                    if (Str1.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew frm = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        frm.ShowDialog();
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;
                        // An empty selection from the picker cancels the print after the report
                        // table has already been cleared.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else { }
                }
                else
                {
                    Originaldup = "Original";
                }
                for (int i = 0; i < cnt; i++)
                {
                    str2 = "";
                    long ID = long.Parse(vouNoList[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (this.chkwithRate.Checked == false)
                        {
                            str2 = "False";
                        }
                    }
                    //For Company unit and address 
                    if (ChkWithAddress.Checked == true)
                    {
                        WithAdd = 'Y';
                    }
                    else
                    {
                        WithAdd = 'N';
                    }

                    //Insert in temp table for printing
                    if (PrintFlag == "Invoice")
                    {
                        // Every chosen copy type is still inserted, even though only one report
                        // file is opened below.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(ID, Originaldup, str2, PrintFlag, WithAdd);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(ID, Originaldup, str2, PrintFlag, WithAdd);
                    }

                }
                // for print preview and direct print
                if (cnt != 0)
                {
                    rptViewerCustomer frm = new rptViewerCustomer();
                    //set report name
                    if (PrintFlag == "Challan")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        str2 = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frm.ReportName = "Transport.rpt";
                        str2 = "Transport.rpt";

                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        str2 = "ChallanNew.rpt";
                    }
                    else
                    {
                        // ReportNameInvoice is filled only when the picker ran, in this call or an
                        // earlier one, and only its first name is used.
                        frm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        str2 = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag falls back to "F" when the key is missing. It is set only for
                        // invoices, so other kinds leave the viewer's own value in place.
                        frm.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }
                    string[] item = new String[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // A single direct print or a single preview window covers all rows inserted
                    // above.
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(str2, Program.oGlobal.RptPath, 3, item);

                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frm.item[0] = Program.oGlobal.MacId.ToString();
                        frm.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by ref to the shared filter, which only reads its text.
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
                // Uses the same filter as the lower bound of the amount range.
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region KeyPressValidation
        /// <summary>
        /// Allows digits, backspace (code 8) and a single decimal point, because a '.' is accepted
        /// only while the text has none. For example, typing '.' into "12" is accepted, but typing
        /// '.' into "12.5" is swallowed by setting Handled. The test looks at the text before the
        /// pressed key is applied.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Refills the grid on every change to the text, so each keystroke reruns the fill.
                // Unlike the combo box handlers, there is no FilterFlag check here.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Writes one CSV file per selected invoice, holding the customer's mobile number and a
        /// message filled from an INI template.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int count = dataGridView1.Rows.Count;
                string vouchersIds = "";
                int selectCount = 0;
                for (int i = 0; i < count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long groupid = 0;
                        groupid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // The selected ids are joined with commas; for example, ids 5 and 9 give
                        // "5,9," and the trailing comma is cut below to "5,9".
                        vouchersIds += groupid.ToString() + ",";
                        selectCount++;
                    }
                }

                if (selectCount > 0)
                    vouchersIds = vouchersIds.Substring(0, (vouchersIds.Length - 1));
                else
                    vouchersIds = "";

                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInv = new List<ABM6_Invoice.Defination.Invoice>();

                if (vouchersIds != "")
                {
                    // lstAccount is filled through ref alongside the returned invoice list. The
                    // loop pairs lstAccount[i] with lstInv[i], so both lists must come back in the
                    // same order and with equal length.
                    lstInv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, vouchersIds);

                    for (int i = 0; i < lstInv.Count; i++)
                    {
                        string sms = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The SMS1 key replaces the built-in template. Placeholders are matched
                        // case-sensitively as @Invno, @Invdate, @invamt and @Cmpname.
                        string SMS = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", sms);
                        // The output line starts as the mobile number and a comma, and the filled
                        // message is appended after it.
                        string headerandcontent = lstAccount[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool IsContinue = SMS.Contains("@"); int cnt = 0;
                        // A template without any '@' is copied unchanged.
                        if (!IsContinue) headerandcontent += SMS;
                        // Each pass appends the text before the next '@' and then replaces the
                        // token up to the following space. With the default template, the first
                        // pass appends "Your bill no ", finds "@Invno" with its space at offset 6,
                        // and appends the invoice number and a space. It then continues from "
                        // dated @Invdate ...".
                        while (IsContinue)
                        {
                            string headerContent = "";

                            int index = SMS.IndexOf("@");
                            headerContent = SMS.Substring(0, index);
                            headerandcontent += headerContent;
                            SMS = SMS.Substring(index);

                            int lastindex = SMS.IndexOf(" ");

                            if (lastindex > 0)
                            {
                                headerContent = SMS.Substring(0, lastindex);
                                if (headerContent == "@Invno")
                                {
                                    headerandcontent += lstInv[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMS = SMS.Substring(lastindex);
                                }
                                else if (headerContent == "@Invdate")
                                {
                                    headerandcontent += lstInv[i].Date__IM_Date.ToShortDateString() + " ";
                                    SMS = SMS.Substring(lastindex);
                                }
                                else if (headerContent == "@invamt")
                                {
                                    headerandcontent += lstInv[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMS = SMS.Substring(lastindex);
                                }

                                // @Cmpname is recognised only when it is the whole remaining text,
                                // which means it must end the template. Emptying SMS then ends the
                                // loop.
                                if (SMS == "@Cmpname")
                                {
                                    SMS = "";
                                    headerandcontent += Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMS == "@Cmpname")
                                {
                                    SMS = "";
                                    headerandcontent += Program.CmpName.ToString();
                                }
                            }

                            // A token that matched nothing still starts with '@'. Emitting that
                            // '@' and dropping it from SMS moves past it, so the next IndexOf does
                            // not find the same '@' and the loop cannot repeat forever.
                            if (SMS.StartsWith("@"))
                            {
                                headerandcontent += "@";
                                SMS = SMS.Substring(1);
                            }

                            IsContinue = SMS.Contains("@");
                        } //While Loop




                    // The SMS folder is created under the application's base directory when it
                    // does not exist yet.
                    string logPath = System.AppDomain.CurrentDomain.BaseDirectory;

                    if (!System.IO.Directory.Exists(logPath + "\\SMS"))
                    {
                        System.IO.Directory.CreateDirectory(logPath + "\\SMS");
                        if (!System.IO.Directory.Exists(logPath + "\\SMS\\Outbox"))
                        {
                            System.IO.Directory.CreateDirectory(logPath + "\\SMS\\Outbox");
                        }
                    }


                    // The time stamp has the form yyyyMMdd_HHmmss, all parts from one reading of
                    // the clock. Two messages for the same invoice within one second write to the
                    // same file name, and FileMode.Create overwrites the earlier one.
                    DateTime dtNow = DateTime.Now;
                    string ss = dtNow.Date.Year + dtNow.Date.Month.ToString("00") + dtNow.Date.Day.ToString("00") + "_" + dtNow.Hour.ToString("00") + dtNow.Minute.ToString("00") + dtNow.Second.ToString("00");
                    // The file name has the form company code, underscore, time stamp, underscore,
                    // invoice number, ".csv".
                    string filrn = logPath + "SMS\\" + Program.CmpCode.ToString() + "_" + ss + "_" + lstInv[i].InvNo__IM_InvNo.ToString() + ".csv";
                    System.IO.FileStream fs = new System.IO.FileStream(filrn, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter m_streamWriter = new System.IO.StreamWriter(fs);
                    m_streamWriter.WriteLine(headerandcontent);
                    // Closing the writer also closes its FileStream, which releases the file
                    // before the next invoice is written.
                    m_streamWriter.Close();
                    }
                    // The success message appears once, after all files are written, and only when
                    // at least one invoice was selected.
                    System.Windows.Forms.MessageBox.Show("Success......");
                }




            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
        #region cmbPrintList_SelectedIndexChanged
        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion


        #region txtPaymentDays_KeyPress
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Payment days accept only digits and backspace, with no decimal point or sign.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {
        }

        #region dataGridView1_KeyDown
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only when FilterFlag is "T". With any other value, changing
                // the selection leaves the grid as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Gated by FilterFlag in the same way as the cash/credit combo box.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region btnRCVD
        /// <summary>
        /// Writes the challan-received flag for exactly one invoice, then refreshes the grid.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int count = 0;
                // When CurrentRowFlag is "T", the invoice comes from the checked rows:
                // Get_Selected_Invoices sets the count and the id through ref. Any count other
                // than one clears every check box and moves focus back to the current row's check
                // cell.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref count, ref GvId);
                    if (count > 1 || count == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // Otherwise the current row is used; a missing current row, or the grid's last
                    // row, ends the handler without any update.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // The flag is read from the IM_RcvdChallan cell at intRow and passed to
                // Update_challan_RcvdFlag as it is.
                string flag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, flag);
                MessageBox.Show("Record Update Successfully");

                // The grid is refilled so the stored flag shows, and GvId is reset to 0 so a later
                // action does not reuse this id.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Allows digits, backspace and a single '-', following the same pattern as the
                // decimal filter above.
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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

                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '-'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the agent commission percentage from txtAgnetCommPer on every checked invoice,
        /// after a confirmation.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgRow = new DataGridViewRow();
                dgRow = dataGridView1.CurrentRow;
                intRow = dgRow.Index;
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string strgroupId = "";
                int count = 0;
                // Get_Selected_Invoices returns the ids of the checked invoices as one string and
                // sets count through ref.
                strgroupId = Get_Selected_Invoices(ref count);

                if (count > 0)
                {
                    DialogResult result1 = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (result1)
                    {
                        case DialogResult.Yes:
                            {
                                double pvalue = 0;
                                pvalue = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                                Program.ObjInvoiceDL.Update_AgentComm(strgroupId, pvalue);
                                MessageBox.Show("Update Record Saved Successfully .");
                                // The grid is updated in place instead of being refilled. The loop
                                // stops before the last row and skips hidden rows.
                                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                                {
                                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                                    {
                                        if (dataGridView1.Rows[i].Visible == true)
                                        {
                                            dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                        }
                                    }
                                }
                                // Because the box is reset to "0", the next click passes the
                                // empty-text check and, if confirmed, writes 0.
                                txtAgnetCommPer.Text = "0";
                                break;
                            }
                        case DialogResult.No:
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Allows digits, backspace and '.', but unlike KeyPressValidation it does not
                // limit the number of decimal points.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the agent commission form for the checked invoices of the agent chosen in the
        /// filter.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgRow = new DataGridViewRow();
                dgRow = dataGridView1.CurrentRow;
                intRow = dgRow.Index;

                // A SelId of 0 means no agent is selected, so the user is sent back to the agent
                // filter.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                string strgroupId = "";
                int count = 0;
                bool flg = false;

                // Get_Selected_PaidInvoices returns the id string and sets count and flg through
                // ref.
                strgroupId = Get_Selected_PaidInvoices(ref count, ref flg);
                int len = strgroupId.Length;

                if (count > 0)
                {
                    // When flg is true, the warning asks for paid records only and no form is
                    // opened.
                    if (flg == true)
                    {
                        MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    DialogResult result1 = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (result1)
                    {
                        case DialogResult.Yes:
                            {
                                // UpdateAFlag is set to "F" before the commission form is created.
                                UpdateAFlag = "F";

                                // The form becomes an MDI child of the same parent and opens
                                // without blocking. DirectFlag "T", the id string and the agent id
                                // are passed through its fields before Show.
                                Forms.Invoice.frmAgentcommNew FRM = new Forms.Invoice.frmAgentcommNew();
                                FRM.DirectFlag = "T";
                                FRM.strChallanId = strgroupId;
                                FRM.AgentId = alstagent.SelId;
                                FRM.MdiParent = MdiParent;
                                FRM.Show();
                                break;
                            }
                        case DialogResult.No:
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



    }
}
