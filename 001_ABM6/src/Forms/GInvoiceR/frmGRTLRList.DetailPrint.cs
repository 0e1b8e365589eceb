/*
 * Handles printing, SMS export, filtering and key-press checks for the invoice list in
 * dataGridView1. Each print path collects the IM_Id values of checked rows (column 0 is the check
 * box), fills report data through Program.ObjInvoiceDL and opens a .rpt report. Most paths first
 * clear the staging data with Delete_rpt_invoice(0), then either print directly or show a viewer,
 * depending on chkPrintPreview. The handlers share form state such as itemType, ReportNameInvoice,
 * Originaldup, intRow, GvId, dt, FilterFlag and LogMessage. Each handler catches its own
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using Weldano;
using CrystalDecisions.Shared;
using System.Data.Common;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Account;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRTLRList : Form
    {
        /// <summary>
        /// Builds the staging data for one document kind and prints it. PrintFlag is compared with
        /// "Invoice", "Challan", "Transport" and "Packing Slip"; any other value takes the invoice
        /// report-name branch. Only rows that are both checked and visible are used, so rows hidden
        /// by a search or filter are left out even when ticked.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int RowNo = dataGridView1.Rows.Count;
                string strIds = "";
                string ReportName = "";
                List<long> ids = new List<long>();
                for (int i = 0; i < RowNo; i++)
                {
                    // Convert.ToBoolean on a null cell value gives false, so rows whose check cell
                    // was never set are skipped.
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // The IM_Id cell must parse as a long; otherwise the exception goes to
                            // the catch block and nothing is printed.
                            ids.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int r = ids.Count;
                // Returning here, before the staging delete, leaves any earlier staging data in
                // place.
                if (r == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The staging data is cleared before any inserts, so rows from an earlier print do
                // not appear in this report.
                int Value = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice InvId = new ABM6_Invoice.Defination.Invoice();
                // The 'T' start value is never used; the loop below sets 'Y' or 'N' from
                // ChkWithAddress for every invoice.
                char chkAdd = 'T';

                // strIds first holds the InvTypeOption setting (default ""). It is reset to "" for
                // each invoice below, so the setting is never passed to the insert call.
                strIds = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // Only the exact value "T" opens the type dialog. With any other value,
                    // itemType and ReportNameInvoice keep whatever the form fields already hold.
                    if (strIds.ToString() == "T")
                    {
                        Invoice.frmInvoiceMultiTypeNew fit = new Invoice.frmInvoiceMultiTypeNew();
                        fit.ShowDialog();
                        // Each entry of itemType becomes one Originaldup label per invoice, so the
                        // number of copies staged comes from the dialog.
                        itemType = fit.item;
                        ReportNameInvoice = fit.ReportNameInvoice;

                        // Choosing no type ends the print here. The staging data has already been
                        // cleared, so nothing is printed.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Non-invoice prints stage a single "Original" copy for each invoice.
                    Originaldup = "Original";
                }
                for (int i = 0; i < r; i++)
                {
                    strIds = "";
                    long id = long.Parse(ids[i].ToString());
                    if (ChkWithAddress.Checked)
                    {
                        chkAdd = 'Y';
                    }
                    else
                    {
                        chkAdd = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // For example, with 2 selected invoices and 3 entries in itemType, the
                        // insert call runs 6 times, once per invoice and type pair.
                        for (int j1 = 0; j1 < itemType.Length; j1++)
                        {
                            Originaldup = itemType[j1].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(id, Originaldup, strIds, PrintFlag, chkAdd);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(id, Originaldup, strIds, PrintFlag, chkAdd);
                    }
                }

                rptViewerCustomer rptGrid = new rptViewerCustomer();
                // r is nonzero at this point, because the empty selection returned earlier.
                if (r != 0)
                {
                    // Challan and Packing Slip both use ChallanNew.rpt. Every other flag uses the
                    // first ReportNameInvoice entry plus ".rpt"; for a name N that gives "N.rpt".
                    if (PrintFlag == "Challan")
                    {
                        rptGrid.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptGrid.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptGrid.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        rptGrid.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    rptGrid.ReportPath = Program.oGlobal.RptPath;
                    // Only item[0] is filled: it passes the machine id from Program.oGlobal.MacId
                    // to the report.
                    rptGrid.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is read only for invoice prints, with "F" when the setting is
                        // absent.
                        rptGrid.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ExportFlag", "F");
                    }
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // When preview is off, the static call prints the report directly and the
                    // rptGrid instance is never shown. When preview is on, the viewer gets the
                    // machine id in its own item array.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rptGrid.item[0] = Program.oGlobal.MacId.ToString();
                        rptGrid.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                // The logged text is "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>"; this same format is used in every handler in the file.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Passes the box by reference so the shared validator can read its current text.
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
        /// Accepts only digits (codes 48–57), backspace (8) and a single '.' for the amount boxes.
        /// The check looks only at whether the current text already contains a dot, not at the
        /// caret position or any selected text. So once a dot is present, a second one is rejected
        /// even if it would replace the selected dot.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    // A dot is already present, so only digits and backspace get through.
                    if (!((e.KeyChar >= 48 && e.KeyChar <= 57)) && !(e.KeyChar == 8))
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
                    // No dot yet, so one '.' is allowed along with digits and backspace.
                    if (!(e.KeyChar >= 48 && e.KeyChar <= 57) && !(e.KeyChar == 8) && !(e.KeyChar == '.'))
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

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Unlike the combo box handlers, this refill runs on every keystroke, with no
                // FilterFlag check.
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
        /// For each checked row (visibility is not checked here), writes one CSV file holding the
        /// customer's first mobile number, a comma and a message built from the SMS1 template.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int RowNo = dataGridView1.Rows.Count;
                string strIds = "";
                int jj = 0;
                for (int i = 0; i < RowNo; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Builds a comma list such as "12,15," for the lookup; the trailing comma
                        // is removed below.
                        strIds = strIds + id.ToString() + ",";
                        jj++;
                    }
                }
                if (jj > 0)
                {
                    // For example, "12,15," becomes "12,15". With nothing checked, the string
                    // stays empty and no files or message are produced.
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                List<ABM6_Account.Account> Accl = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> invl = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds != "")
                {
                    // Accl is filled through the ref parameter. The loop pairs Accl[j] with
                    // invl[j], so the two lists must come back in the same order and with at least
                    // as many accounts as invoices.
                    invl = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref Accl, strIds);
                    for (int j = 0; j < invl.Count; j++)
                    {
                        // The built-in template is used only when the [SMS] SMS1 key is missing
                        // from the company settings file.
                        String chksms = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname", Sms1 = "";
                        Sms1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", chksms);
                        // The output line begins with the mobile number and a comma, so the file
                        // reads as "mobile,message".
                        String wrt = "" + Accl[j].AccDetails.Mobile1__AD_Mobile1.ToString() + ",", txt;
                        bool flag = Sms1.Contains("@");
                        // Each pass copies the text before the next '@' and then replaces one
                        // placeholder, which runs to the next space or to the end of the text; the
                        // match is case-sensitive and an unknown placeholder is copied as it
                        // stands. The text after the last placeholder is added after the loop.
                        while (flag == true)
                        {
                            txt = "";
                            int ind = Sms1.IndexOf("@");
                            txt = Sms1.Substring(0, ind);
                            wrt = wrt + txt;
                            Sms1 = Sms1.Substring(ind);
                            // spc counts from the '@'; a placeholder at the end of the text runs
                            // to its end.
                            int spc = Sms1.IndexOf(" ");
                            if (spc < 0) spc = Sms1.Length;
                            if (spc > 0)
                            {
                                txt = Sms1.Substring(0, spc);
                                // Trace: template "Bill @Invno due". The first pass appends "Bill
                                // " and leaves "@Invno due". Then spc is 6, so the invoice number
                                // plus a space is appended and " due" remains. With no '@' left,
                                // the loop ends and " due" is added, giving the number followed by
                                // two spaces and "due".
                                if (txt == "@Invno")
                                {
                                    wrt = wrt + "" + invl[j].InvoiceNumber__IM_InvoiceNo + " ";
                                    Sms1 = Sms1.Substring(spc);
                                }
                                else if (txt == "@Invdate")
                                {
                                    // ToShortDateString formats the date with the current
                                    // culture's short date pattern.
                                    wrt = wrt + "" + invl[j].Date__IM_Date.ToShortDateString() + " ";
                                    Sms1 = Sms1.Substring(spc);
                                }
                                else if (txt == "@invamt")
                                {
                                    wrt = wrt + invl[j].BillAmt__IM_BillAmt + " ";
                                    Sms1 = Sms1.Substring(spc);
                                }
                                else if (Sms1 != "@Cmpname")
                                {
                                    wrt = wrt + (txt == "@Cmpname" ? Program.CmpName.ToString() : txt);
                                    Sms1 = Sms1.Substring(spc);
                                }
                                // Trace with the default template: after the "@invamt" pass, " is
                                // Due @Cmpname" remains. The next pass copies " is Due " and
                                // leaves exactly "@Cmpname". The branch above is skipped, and this
                                // check appends the company name and empties Sms1, which ends the
                                // loop.
                                if (Sms1 == "@Cmpname")
                                {
                                    Sms1 = "";
                                    wrt = wrt + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (Sms1 == "@Cmpname")
                                {
                                    Sms1 = "";
                                    wrt = wrt + Program.CmpName.ToString();
                                }
                            }
                            flag = Sms1.Contains("@");
                        }
                        wrt = wrt + Sms1;
                        // The file name below uses Path + "SMS\" with no leading separator, so it
                        // relies on BaseDirectory ending in a backslash.
                        String Path = AppDomain.CurrentDomain.BaseDirectory;
                        // Outbox is created only in the run that first creates SMS; the CSV files
                        // themselves go directly into SMS.
                        if (!(System.IO.Directory.Exists(Path + @"\SMS")))
                        {
                            System.IO.Directory.CreateDirectory(Path + @"\SMS");
                            if (!(System.IO.Directory.Exists(Path + @"\SMS\Outbox")))
                            {
                                System.IO.Directory.CreateDirectory(Path + @"\SMS\Outbox");
                            }

                        }
                        // The timestamp has the form yyyyMMdd_HHmmss. Together with the company
                        // code and invoice number, it makes the name unique only to the second.
                        string File_D = DateTime.Now.Date.Year + "" + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        string FileName = Path + @"SMS\" + Program.CmpCode.ToString() + "_" + File_D + "_" + invl[j].InvNo__IM_InvNo.ToString() + ".csv";
                        // FileMode.Create replaces any file of the same name. Closing the writer
                        // also closes the underlying stream.
                        System.IO.FileStream fs = new System.IO.FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter wr = new System.IO.StreamWriter(fs);
                        wr.WriteLine(wrt);
                        wr.Close();
                    }
                    // Shown once after every file has been written, and only when at least one row
                    // was checked.
                    MessageBox.Show("Success......");
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                if (!(e.KeyChar >= 48 && e.KeyChar <= 57) && !(e.KeyChar == 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid reloads only while FilterFlag is "T"; selection changes at any other
                // time leave the grid as it is.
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

        /// <summary>
        /// Toggles the received-challan flag for one invoice. When CurrentRowFlag is "T", it uses
        /// the checked rows; otherwise it uses the current row.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int RowCount = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices returns the checked-row count and sets GvId through
                    // the ref parameters. intRow is not set in this branch, so the flag cell read
                    // below comes from whatever row intRow already holds.
                    Get_Selected_Invoices(ref RowCount, ref GvId);
                    // Zero or several checked rows are refused. All check boxes are cleared, and
                    // focus goes back to column 0 of the current row.
                    if (RowCount > 1 || RowCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                    if (dataGridView1.CurrentRow == null) { return; }
                    // The last grid row is never used as a target; clicking with it current does
                    // nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else { return; }
                }
                // The cell text is passed unchanged; Update_challan_RcvdFlag decides what to store
                // from it.
                string RcvFlag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();

                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvFlag);
                MessageBox.Show("Record Update Successfully");

                // The grid is refreshed so the new flag shows, and GvId is reset so the next click
                // starts with no id.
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

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Invoice numbers accept digits, backspace and a single '-'; after a '-' is typed,
                // only digits and backspace are allowed.
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if (!(e.KeyChar >= 48 && e.KeyChar <= 57) && !(e.KeyChar == 8))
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
                    if (!(e.KeyChar >= 48 && e.KeyChar <= 57) && !(e.KeyChar == 8) && !(e.KeyChar == '-'))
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

        /// <summary>
        /// Prints InvoiceListDetail.rpt for the checked rows, using the staging data filled by
        /// Insert_Data_In_RptInvoice_Details. If any checked, visible row has "reference" in column
        /// 5, the whole print is refused.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int RowNo = dataGridView1.Rows.Count;
                string strIds = "";
                List<long> ids = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                // If there is no current row, dr.Index throws and the catch block reports the
                // error before anything is printed.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                string ReportName = "";
                int r = 0;
                #region check reference
                for (int i = 0; i < RowNo; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                // The match is exact and case-sensitive, so only the text
                                // "reference" blocks the print.
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }
                #endregion
                // Get_Selected_Invoices returns the id list as a string and the count through r; a
                // count of zero stops here, before the staging data is cleared.
                strIds = Get_Selected_Invoices(ref r);
                if (r == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int Value = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // The staging data is cleared first, so only this selection's details are in the
                // report.
                Value = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strIds);
                rptViewerCustomer rptGrid = new rptViewerCustomer();
                rptGrid.ReportName = "InvoiceListDetail.rpt";
                ReportName = "InvoiceListDetail.rpt";
                rptGrid.ReportPath = Program.oGlobal.RptPath;
                rptGrid.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptGrid.item[0] = Program.oGlobal.MacId.ToString();
                    rptGrid.Show();
                }
                // After printing or opening the preview, every check box and Select All are
                // cleared, so the next action starts with no selection.
                int TotRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Opens the invoice details list, or the GST summary when cmbPrintList shows "GST
        /// Summary". It passes the ids and options as named report parameters instead of filling
        /// staging data, and it always opens the viewer whatever chkPrintPreview says.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds = "";
                // RowNo leaves out the last grid row. The reference check uses that bound, while
                // the id loop below scans every row.
                int RowNo = dataGridView1.Rows.Count - 1;
                #region check reference
                for (int i = 0; i < RowNo; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }
                #endregion
                // The period range from amPeriod is used only for the header text "From : <from>
                // To : <to>".
                DateTime FromDate = amPeriod.FromDate, ToDate = amPeriod.ToDate;
                int jj = 0;
                long[] PrInvIds = new Int64[RowNo];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            // The checked, visible ids are joined into one comma list, which the
                            // report receives as the strIds1 parameter.
                            strIds = strIds + id.ToString() + ",";
                            PrInvIds[jj] = id;
                            jj++;
                        }
                    }
                }
                if (jj <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }
                }
                String HdrVisible = "Y";
                // HeaderVisible is "Y" when With Address is ticked and "N" otherwise.
                if (ChkWithAddress.Checked)
                {
                    HdrVisible = "Y";
                }
                else
                {
                    HdrVisible = "N";
                }
                String PymtDaysFlag = "N";
                // PymtDaysFlag follows chkWithPymtDays in the same way.
                if (chkWithPymtDays.Checked)
                {
                    PymtDaysFlag = "Y";
                }
                else
                {
                    PymtDaysFlag = "N";
                }
                rptViewer rptGrid = new rptViewer();
                rptGrid.ReportName = "rptInvoiceDetailsList.rpt";
                if (cmbPrintList.Text == "GST Summary") { rptGrid.ReportName = "rptSalesGSTSummary.rpt"; }
                String b = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                rptGrid.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> objI = new List<AmisysItem>();
                objI.Add(new AmisysItem("HeaderVisible", 0, HdrVisible, 0));
                objI.Add(new AmisysItem("strIds1", 0, strIds, 0));
                objI.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                // The OrderBy parameter is always "D" here.
                objI.Add(new AmisysItem("OrderBy", 0, "D", 0));
                objI.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                objI.Add(new AmisysItem("Header", 0, b, 0));
                // The "--ALL--" choice sends an empty SubHeader; any other choice sends its text.
                if (cmbRegisterd.Text != "--ALL--") { objI.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0)); }
                else { objI.Add(new AmisysItem("SubHeader", 0, "", 0)); }
                rptGrid.ParameterList = objI;
                rptGrid.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // When the search box is left empty, it restores the hint text and rebinds the
                // whole table dt through a new DataView, then recomputes row colours and totals.
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Putting the hint text back raises TextChanged, which skips the search
                    // because the text equals the hint.
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Serch
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The hint text is not treated as a search term, so it does not filter the grid.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }
        #endregion
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int cellIndex = cell.ColumnIndex, RowIndex = cell.RowIndex;
                // Only the check box column is editable, and not on the last row; every other cell
                // makes the grid read-only, so users can tick rows but not change data.
                if (cellIndex == 0 && RowIndex != RowCount - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // As with the other filter combos, the grid reloads only while FilterFlag is "T".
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

        /// <summary>
        /// Builds the agent-wise outstanding report in two passes over the checked, visible rows,
        /// split by the back colour of column 1. When Show Reference is ticked, light-yellow rows
        /// go through the reference insert; all other checked rows go through the agent outstanding
        /// insert. The report is always opened in the viewer.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strIds = "";
                int jj = 0;
                int RowNo = dataGridView1.Rows.Count;
                // The staging data is cleared before either pass inserts rows.
                int Value = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                #region checked values Reference
                strIds = "";
                if (chkShowreference.Checked)
                {

                    for (int i = 0; i < RowNo; i++)
                    {
                        if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long id = 0;
                            // The colours are compared by their text form, so a row counts as
                            // yellow only when its style colour prints the same as
                            // Color.LightYellow.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + id.ToString() + ",";
                                    jj++;
                                }
                            }
                        }
                    }
                    if (jj > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        Value = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }

                #endregion
                #region checked values CN
                // strIds is reset for the second pass, but jj is not, so the count below includes
                // rows from both passes.
                strIds = "";

                for (int i = 0; i < RowNo; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                jj++;
                            }
                        }
                    }
                }
                // If only yellow rows were checked, jj is above zero but strIds is empty. No
                // message appears, the second insert is skipped, and the report shows only the
                // reference rows.
                if (jj <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds, "");
                    }
                    else
                    {
                        strIds = "";
                    }
                }


                #endregion
                rptViewerCustomer rptGrid = new rptViewerCustomer();
                rptGrid.ReportName = "AgentWiseOutstanding.rpt";
                rptGrid.ReportPath = Program.oGlobal.RptPath;
                rptGrid.ParameterFieldCount = 3;
                // The machine id from Program.oGlobal.MacId is passed as the report's first
                // parameter, as in the other print paths.
                rptGrid.item[0] = Program.oGlobal.MacId.ToString();
                rptGrid.Show();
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
