/*
 * Prints, messages and updates the invoices chosen in dataGridView1, where column 0 holds each
 * row's check box and the IM_Id column holds the invoice id. Each print path gathers the checked
 * ids and passes them to Program.ObjInvoiceDL methods or report parameters. It then sends a .rpt
 * file straight to the printer or opens a viewer form, with Program.oGlobal.MacId as the first
 * parameter for the rptViewerCustomer reports. The SMS button fills a template from the company
 * INI file for each selected invoice and writes every message to its own CSV file under the
 * application folder. The remaining handlers filter key presses in numeric boxes and refill the
 * grid through Fill_InviceGridView, and each one catches exceptions, shows them and writes them to
 * the exception log.
 */
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;
using ABM_6.Forms.Invoice;
using ABM_6.Reports.Master;
using Weldano;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRSJNList1 : Form
    {
        #region Form Event
        /// <summary>
        /// PrintFlag picks the report file: "Challan" and "Packing Slip" both use ChallanNew.rpt,
        /// "Transport" uses Transport.rpt, and any other value, "Invoice" included, uses the first
        /// entry of ReportNameInvoice plus ".rpt". For "Invoice" the copy types come from the
        /// fields itemType and ReportNameInvoice, which the dialog sets only when the INI option
        /// InvTypeOption is "T"; otherwise they must already hold values from earlier use of the
        /// form.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                // Rows.Count counts every grid row; hidden rows are filtered out inside the loop.
                Int32 intTrg = dataGridView1.Rows.Count;
                String Report = "";
                string strPrintTable = "";
                List<long> lstId = new List<long>();
                for (Int32 i = 0; i < intTrg; i++)
                {
                    // Convert.ToBoolean turns a null cell into false and the value 0, which other
                    // methods write to clear the boxes, into false as well.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Rows hidden by the search filter are skipped even when their box is
                        // still checked.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // IM_Id must hold a parseable integer; a null or non-numeric cell
                            // throws and ends the method in the catch block.
                            lstId.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }

                Int32 totalCount = lstId.Count;
                // This return comes before any ObjInvoiceDL call, so an empty selection leaves the
                // report data untouched.
                if (totalCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The result is not checked; this call runs once, before all of the insert calls
                // for this print.
                int intflag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                // The starting 'T' is never passed on: the loop always replaces it with 'Y' or
                // 'N'.
                char chrWithAddr = 'T';
                // The default is an empty string, so a missing key skips the copy-type dialog.
                Report = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (Report.ToString() == "T")
                    {
                        // Only frm.item is read back; the dialog's result value is ignored.
                        frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
                        frm.ShowDialog();
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;
                        // An empty choice ends the method here, after Delete_rpt_invoice(0) has
                        // already run.
                        if (itemType.Length == 0)
                        {
                            return;
                        }

                    }
                }
                else
                {
                    // Every non-invoice print passes the same copy label "Original" for every
                    // invoice.
                    Originaldup = "Original";
                }
                // One pass for each selected id, in grid order.
                for (Int32 i = 0; i < totalCount; i++)
                {
                    strPrintTable = "";

                    
                    // lstId already holds longs, so the string round trip yields the same value.
                    long intid = Int64.Parse(lstId[i].ToString());
                    // The address choice is passed as 'Y' or 'N'; it is read on every pass but
                    // cannot change during the loop.
                    if (ChkWithAddress.Checked)
                    {
                        chrWithAddr = 'Y';
                    }
                    else
                    {
                        chrWithAddr = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // Each element of itemType adds one insert per invoice and becomes its
                        // copy label; for example 2 invoices and 3 elements give 6 calls.
                        for (int j=0; j< itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(intid, Originaldup, strPrintTable, PrintFlag, (chrWithAddr));
                        }
                    }
                    else
                    {
                        // Challan, transport and packing slip prints insert each invoice once.
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(intid, Originaldup, strPrintTable, PrintFlag, (chrWithAddr));
                    }
                }
                rptViewerCustomer frmReport = new rptViewerCustomer();
                String ReportName = "";
                // totalCount cannot be zero here because of the earlier return, so this block
                // always runs.
                if (totalCount != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        frmReport.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmReport.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmReport.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Only the first entry of ReportNameInvoice is used, even when several
                        // copy types were chosen.
                        frmReport.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    frmReport.ReportPath = Program.oGlobal.RptPath;
                    // The count of 3 matches the count passed to MyDirect_PrintToPrinter.
                    frmReport.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // The export setting is read only for invoice prints, with "F" as its
                        // default.
                        frmReport.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ExportFlag", "F");
                    }
                    // Only the first of the ten slots is filled; the rest stay null.
                    String[] str = new string[10];
                    str[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        // With preview off the static printer call takes the report name, path,
                        // parameter count and the machine id array.
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, str);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {

                        // In preview mode the machine id goes to the viewer through item[0] rather
                        // than through the array.
                        frmReport.item[0] = Program.oGlobal.MacId.ToString();
                        frmReport.Show();
                    }
                }
            }            
            catch (Exception ex)
            {
                // The log text has the form "Err ~ form name ~ method() : message Source :
                // source", and every handler here builds it in the shared LogMessage field.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The box is passed by ref to the shared decimal-number filter.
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
        /// <summary>
        /// Accepts digits (codes 48 to 57), backspace (8) and a single decimal point, which is
        /// allowed only while the text has none: with "12" a '.' is accepted, with "12.5" a second
        /// '.' is rejected. Setting e.Handled to true drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The test looks at the whole current text, not at the caret position or the
                // selection.
                if (t.Text.Contains("."))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != '.'))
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
        /// Every text change refills the grid, without the FilterFlag test that the combo handlers
        /// use.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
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
        /// Unlike the print paths, this gathers checked rows whether visible or not, builds one
        /// message per invoice that ReadAll_SelectedCustomerNum returns, and writes each to its own
        /// file.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 intTrg = dataGridView1.Rows.Count;
                String strIds = "";
                Int32 selected = 0;
                for (Int32 i = 0; i < intTrg; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 id = 0;
                        id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Builds a list such as "12,15,"; the trailing comma is removed once the
                        // loop ends.
                        strIds = strIds + id.ToString() + ",";
                        selected++;
                    }
                }
                if (selected > 0)
                {
                    strIds = strIds.Substring(0, (strIds.Length - 1));
                }
                else
                {
                    // With nothing selected the list stays empty and the method ends silently,
                    // without the success message.
                    strIds = "";
                }
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstinv = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds != "")
                {
                    // lstAcc is filled by ref alongside the returned invoices; the loop reads
                    // lstAcc[i] with lstinv[i], so the two lists must match index by index.
                    lstinv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAcc, strIds);
                    for (Int32 i = 0; i < lstinv.Count; i++)
                    {
                        // This default is used only when the SMS1 key is missing from the SMS
                        // section of the INI file.
                        String txtSMSQuote = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        String smsQuote = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", txtSMSQuote);
                        // Each message starts with the mobile number and a comma, so the file line
                        // has the number as its first comma-separated field.
                        String SMS = lstAcc[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        Boolean flag = smsQuote.Contains("@");
                        // Each pass copies the text before the next '@', then takes the token up
                        // to the next space and matches it exactly, including the lowercase
                        // "@invamt". Trace: "Bill @Invno due" copies "Bill ", the token "@Invno"
                        // adds the invoice number and a space, leaving " due", which has no '@'
                        // and is appended after the loop.
                        while (flag)
                        {
                            String TextWord = "";
                            // This pass assumes an '@' is present, which the while condition
                            // checks before each pass; a template with no '@' at all is sent as
                            // written.
                            Int32 pos = smsQuote.IndexOf("@");
                            TextWord = smsQuote.Substring(0, pos);
                            SMS = SMS + TextWord;
                            smsQuote = smsQuote.Substring(pos);
                            String pending = smsQuote;
                            Int32 pos1 = smsQuote.IndexOf(" ");
                            // A placeholder that ends the template has no trailing space, so pos1
                            // is -1 and only the @Cmpname case is handled; any other unknown token
                            // has its '@' copied as plain text and the rest follows as text.
                            if (pos1 > 0)
                            {
                                TextWord = smsQuote.Substring(0, pos1);
                                if (TextWord == "@Invno")
                                {
                                    // The text uses InvoiceNumber__IM_InvoiceNo, while the file
                                    // name below uses InvNo__IM_InvNo.
                                    SMS = SMS + lstinv[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    smsQuote = smsQuote.Substring(pos1);
                                }
                                else if (TextWord == "@Invdate")
                                {
                                    // ToShortDateString follows the current culture's short date
                                    // format.
                                    SMS = SMS + lstinv[i].Date__IM_Date.ToShortDateString() + " ";
                                    smsQuote = smsQuote.Substring(pos1);
                                }
                                else if (TextWord == "@invamt")
                                {
                                    SMS = SMS + lstinv[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    smsQuote = smsQuote.Substring(pos1);
                                }
                                if (smsQuote == "@Cmpname")
                                {
                                    smsQuote = "";
                                    SMS = SMS + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (smsQuote == "@Cmpname")
                                {
                                    smsQuote = "";
                                    SMS = SMS + Program.CmpName.ToString();
                                }
                            }
                            // When nothing was consumed this pass, the '@' is copied and dropped;
                            // without this step an unknown token would keep the loop on the same
                            // text forever.
                            if (smsQuote == pending)
                            {
                                SMS = SMS + "@";
                                smsQuote = smsQuote.Substring(1);
                            }
                            flag = smsQuote.Contains("@");
                        }
                        // Adds whatever text follows the last placeholder.
                        SMS = SMS + smsQuote;
                        String directory = AppDomain.CurrentDomain.BaseDirectory;

                        if (System.IO.Directory.Exists(directory + "\\SMS") == false)
                        {
                            System.IO.Directory.CreateDirectory(directory + "\\SMS");
                            // The Outbox folder is created only when the SMS folder itself was
                            // missing, and the file below is written to the SMS folder, not to
                            // Outbox.
                            if (System.IO.Directory.Exists(directory + "\\SMS\\Outbox") == false)
                            {
                                System.IO.Directory.CreateDirectory(directory + "\\SMS\\Outbox");
                            }
                        }
                        // The stamp reads year, two-digit month and day, an underscore, then
                        // two-digit hour, minute and second.
                        String strDate = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        string filename = directory + "SMS\\" + Program.CmpCode.ToString() + "_" + strDate + "_" + lstinv[i].InvNo__IM_InvNo.ToString() + ".csv";
                        // FileMode.Create replaces an existing file of the same name, so two
                        // messages with the same company code, second and invoice number share one
                        // file.
                        FileStream outFile = new FileStream(filename, FileMode.Create, FileAccess.Write);

                        StreamWriter myWriter = new StreamWriter(outFile);
                        myWriter.WriteLine(SMS);
                        // Closing the StreamWriter also closes the FileStream under it.
                        myWriter.Close();
                    }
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
                // Payment days accept only digits and backspace, with no decimal point.
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                // The grid is refilled only while FilterFlag is "T"; with any other value,
                // changing the selection does not reload it.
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
        /// How the record is chosen depends on Program.oGlobal.CurrentRowFlag. With "T" exactly one
        /// checked invoice is required and Get_Selected_Invoices fills cnt and GvId. Otherwise the
        /// current row is used, provided it is not the last row. The row's IM_RcvdChallan text is
        /// then sent with GvId, and the grid is reloaded.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 cnt = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref cnt, ref GvId);
                    // The non-short-circuit | evaluates both tests; the result is the same as with
                    // ||.
                    if ((cnt > 1) | (cnt == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //Loses all checked_invoices.

                        for (Int32 i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Focus moves to column 0 of the current row; a null CurrentRow here
                        // throws and is handled by the catch block.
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

                    // The last grid row is refused here, just as dataGridView1_CellEnter keeps it
                    // read-only.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // The value is read as stored in the cell and passed unchanged with the chosen id.
                string thv = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId,thv);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                // GvId is reset after the reload, so the next click starts with no id.
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Invoice numbers accept digits, backspace and a single '-', which is allowed only while
        /// the text has none.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != '-'))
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
        /// Any checked, visible row with "reference" in column 5 blocks the whole print. Otherwise
        /// Get_Selected_Invoices returns the id list and its count, and the list is passed to
        /// Insert_Data_In_RptInvoice_Details after Delete_rpt_invoice(0). InvoiceListDetail.rpt is
        /// then printed or previewed, and every check box is cleared.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string Report = "";
                List<long> lstId = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                // intRow is set from the current row; with no current row, dr.Index throws and the
                // catch block shows the error.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                string strIds = "";
                int intcnt = 0;
                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The null test comes first so that ToString is not called on an empty
                            // cell; the match is exact and case-sensitive.
                            if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() == "reference"))
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                    }
                }
                // This overload returns the id list and reports how many ids it holds through
                // intcnt.
                strIds = Get_Selected_Invoices(ref intcnt);
                if (intcnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The delete runs only after the reference check and the selection check have
                // passed.
                int intflag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                intflag = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strIds);

                rptViewerCustomer frmReport = new rptViewerCustomer();
                String ReportName = "";

                frmReport.ReportName = "InvoiceListDetail.rpt";
                ReportName = "InvoiceListDetail.rpt";

                frmReport.ReportPath = Program.oGlobal.RptPath;
                frmReport.ParameterFieldCount = 3;

                String[] str = new string[10];
                str[0] = Program.oGlobal.MacId.ToString();
                // The same preview choice as in the invoice print decides between direct printing
                // and the viewer.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, str);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmReport.item[0] = Program.oGlobal.MacId.ToString();
                    frmReport.Show();
                }
                int rows1 = dataGridView1.Rows.Count;
                // The boxes are cleared whether the report was printed or only previewed.
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows1; i++)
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
        /// Unlike Print_InvoiceListdetail, this fills no report tables: the comma-separated ids and
        /// the options go to rptViewer as named parameters, and the report always opens as a
        /// preview.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string Report = "";
                // rows is one less than the grid's row count, so the reference scan leaves out the
                // last row, while the collection loop below walks every row.
                Int32 rows = dataGridView1.Rows.Count - 1;
                for (Int32 i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() == "reference"))
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                    }
                }
                DateTime fromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intcnt = 0;
                Int64[] lstId = new Int64[rows];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long strtrdCr = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            strtrdCr = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Report = Report + strtrdCr.ToString() + ",";
                            lstId[intcnt] = strtrdCr;
                            intcnt++;

                        }
                    }
                }
                if (intcnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Report holds at least one id here, because intcnt is above zero, so this trims
                // the trailing comma, e.g. "7,9," becomes "7,9".
                if (Report.Length > 0)
                {
                    Report = Report.Substring(0, Report.Length - 1);
                }
                string headerIsvisible = "Y";
                // HeaderVisible is "Y" when the with-address box is checked and "N" otherwise.
                if (ChkWithAddress.Checked)
                {
                    headerIsvisible = "Y";
                }
                else
                {
                    headerIsvisible = "N";
                }

                string isPymtDays = "N";
                if (chkWithPymtDays.Checked)
                {
                    isPymtDays = "Y";
                }
                else
                {
                    isPymtDays = "N";
                }

                rptViewer frmReport = new rptViewer();

                frmReport.ReportName = "rptInvoiceDetailsList.rpt"; //Report of details 
                // The text must be exactly "GST Summary" to switch from the detail list to the GST
                // summary report.
                if (cmbPrintList.Text == "GST Summary") //Report of GST Summary
                {
                    frmReport.ReportName = "rptSalesGSTSummary.rpt";
                }
                // Both dates use the current culture's short format, e.g. "From :  <from>   To :
                // <to>".
                string header = "From :  " + fromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                frmReport.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> aList = new List<AmisysItem>();

                // Seven parameters are passed in every case: HeaderVisible, strIds1, PymtDaysFlag,
                // OrderBy, CurrentYear, Header and SubHeader.
                AmisysItem item0 = new AmisysItem("HeaderVisible", 0, headerIsvisible);
                aList.Add(item0);
                AmisysItem item1 = new AmisysItem("strIds1", 0, Report);
                aList.Add(item1);
                AmisysItem item2 = new AmisysItem("PymtDaysFlag", 0, isPymtDays);
                aList.Add(item2);
                // OrderBy is always "D" from this form.
                AmisysItem item3 = new AmisysItem("OrderBy", 0, "D");
                aList.Add(item3);
                AmisysItem item4 = new AmisysItem("CurrentYear", 0, Program.CurrentYear);
                aList.Add(item4);
                AmisysItem item5 = new AmisysItem("Header", 0, header);
                aList.Add(item5);
                // "--ALL--" gives an empty SubHeader; any other choice prints the combo text as
                // the sub-heading.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    AmisysItem item6 = new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString());
                    aList.Add(item6);
                }
                else
                {
                    AmisysItem item7 = new AmisysItem("SubHeader", 0, "");
                    aList.Add(item7);
                }

                frmReport.ParameterList = aList;
                // chkPrintPreview is not read here; the report is always shown in the viewer.
                frmReport.Show();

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
        #endregion	     

        /// <summary>
        /// On leaving an empty search box, the placeholder is restored and the grid is rebound to
        /// the full dt, after which colors and totals are recomputed.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the placeholder raises TextChanged, which skips the search because
                    // the text equals the placeholder.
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
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The placeholder must match the text set in txtSerch_Leave exactly, or leaving the
            // box would run a search for it.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowCount, columnIndex, rowIndex;
                rowCount = dataGridView1.Rows.Count;
                columnIndex = cell.ColumnIndex;
                rowIndex = cell.RowIndex;
                // Only the check box column becomes editable, and never on the last row; entering
                // any other cell makes the whole grid read-only again.
                if ((columnIndex == 0) && (rowIndex != rowCount - 1))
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
        /// With chkShowreference checked, checked visible rows whose column 1 is LightYellow go to
        /// Insert_DataFromReference_In_RptInvoice. A second pass sends the other checked visible
        /// rows to Insert_AgentOutsatnding_In_RptInvoiceNew. totalCount adds up both passes, so
        /// picking only yellow rows, say 2, passes the selection check, skips the second insert and
        /// still opens AgentWiseOutstanding.rpt.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string Report = "";
                Int32 totalCount = 0;

                Int32 rows = dataGridView1.Rows.Count;
                // This runs before the selection check, so it runs even when nothing is selected.
                int intflag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Report = "";
                if (chkShowreference.Checked)
                {
                    for (Int32 i = 0; i < rows; i++)
                    {
                        Int64 id = 0;
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // Colors are compared by their ToString text, so a cell matches only
                            // when its color is the named Color.LightYellow; an equal color built
                            // from ARGB values gives different text.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    Report = Report + id.ToString() + ",";
                                    totalCount++;
                                }
                            }
                        }
                    }
                    if (totalCount > 0)
                    {
                        Report = Report.Substring(0, (Report.Length - 1));
                        intflag = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(Report);
                    }
                    else
                    {
                        Report = "";
                    }
                }

                // The id list is emptied between the two passes, while totalCount carries over.
                Report = "";
                
                for (Int32 i = 0; i < rows; i++)
                {
                    Int64 id = 0;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                Report = Report + id.ToString() + ",";
                                totalCount++;
                            }
                        }
                    }
                }
                // Rows from both passes count here, as do the yellow rows when chkShowreference is
                // checked.
                if (totalCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Report.Length > 0)
                {
                    Report = Report.Substring(0, (Report.Length - 1));
                    intflag = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(Report, "");
                }
                else
                {
                    Report = "";
                }

                rptViewerCustomer frmReport = new rptViewerCustomer();
                frmReport.ReportName = "AgentWiseOutstanding.rpt";
                frmReport.ReportPath = Program.oGlobal.RptPath;
                frmReport.ParameterFieldCount = 3;

                // This report is always previewed, and the machine id is passed through item[0].
                frmReport.item[0] = Program.oGlobal.MacId.ToString();
                frmReport.Show();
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
