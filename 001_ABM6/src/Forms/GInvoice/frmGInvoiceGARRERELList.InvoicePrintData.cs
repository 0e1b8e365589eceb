/*
 * Handles printing, SMS export, key filtering, grid refreshes and agent-commission actions for the
 * invoice list grid on this form. Each print action collects the IM_Id of every ticked row and
 * clears the report table with Delete_rpt_invoice. It then refills that table one invoice at a
 * time through InsertData_FromInvoice_ToRptInvoice, and either sends a report straight to the
 * printer or opens it in a preview window, with the machine id as the first parameter. The SMS
 * button builds one message per selected invoice from an INI template and writes each message to
 * its own CSV file. The remaining handlers filter keystrokes, reload the grid, and push
 * received-challan and commission updates for the ticked or current rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClassLibrary1;
using System.Linq;
    
using ABM6_Account;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;
using ABM6_Invoice.Defination;
using System.Reflection;
using System.IO;
using ABM6_Voucher.Defination;
using IxveRix.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELList : System.Windows.Forms.Form
    {
        #region NewPrint

        #region Read_InvoiceData_ToPrintNew1
        /// <summary>
        /// Function to Read and Insert Data To InvoicePrint Table
        /// </summary>

        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            // Prints every ticked row, whether visible or hidden, as the document kind named by
            // PrintFlag: "Invoice", "Challan", "Transport" or "Packing Slip". Any other flag value
            // reaches the invoice report branch at the end. Unlike Read_InvoiceData_ToPrintNew, an
            // invoice print with several copy types opens one report per entry of
            // ReportNameInvoice, and each report gets its matching itemType as the second
            // parameter.
            try
            {
                int i = dataGridView1.Rows.Count;
                string invType1 = "";
                string rptExport = "";
                System.Collections.Generic.List<long> invId = new System.Collections.Generic.List<long>();
                System.Windows.Forms.DataGridViewRow row = new System.Windows.Forms.DataGridViewRow();
                // Stores the current row index in the shared intRow field before the ticked rows
                // are read.
                row = this.dataGridView1.CurrentRow;
                this.intRow = row.Index;

                int m = 0;
                // Column 0 is the tick column, and each ticked row adds its IM_Id in grid order,
                // so two ticked rows give a list of two ids. Rows hidden from view are still
                // included by this method.
                for (m = 0; m < i; m++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, m].Value) == true)
                    {
                        invId.Add(long.Parse(dataGridView1["IM_Id", m].Value.ToString()));
                    }
                }

                int pick = invId.Count;

                // With nothing ticked the method stops before the report table is touched, so the
                // data from an earlier print stays in place.
                if (pick == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int d;
                // The report table is cleared before any insert so that rows from an earlier print
                // are not mixed into this one.
                d = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();

                // This starting value is replaced for each invoice in the loop below, which sets
                // 'Y' or 'N' from the ChkWithAddress box.
                char withAdd = 'T';


                // The company INI key InvTypeOption decides whether an invoice print first asks
                // which copy types to produce. A missing key reads as the empty default, which
                // skips the question.
                invType1 = Convert.ToString(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", ""));

                if (PrintFlag == "Invoice")
                {
                    // With the option on, the modal picker returns two arrays read by the same
                    // index: item holds the copy type names and ReportNameInvoice holds the report
                    // file base name for each. An empty choice cancels the print, even though the
                    // report table has already been cleared.
                    if (invType1.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew InvoiceMul = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        InvoiceMul.ShowDialog();
                        this.itemType = InvoiceMul.item;
                        this.ReportNameInvoice = InvoiceMul.ReportNameInvoice;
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
                    // Every non-invoice print inserts a single copy tagged "Original". Invoice
                    // prints instead overwrite Originaldup with each chosen copy type in the loop
                    // below.
                    this.Originaldup = "Original";
                }


                // Runs once for each selected invoice id, in the order the ids were collected from
                // the grid.
                for (m = 0; m < pick; m++)
                {
                    string perchType = "";
                    long RId = long.Parse(invId[m].ToString());
                    // perchType stays empty except for challans and packing slips printed with the
                    // rate box unticked, where the text "False" is passed on.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            perchType = "False";
                        }
                    }
                    if (ChkWithAddress.Checked == true)
                    {
                        withAdd = 'Y';
                    }
                    else
                    {
                        withAdd = 'N';
                    }

                    // For an invoice, the data rows are inserted once per chosen copy type, so two
                    // copy types and three invoices make six insert calls. Every other print kind
                    // inserts once per invoice.
                    if (PrintFlag == "Invoice")
                    {
                        int ii;
                        for (ii = 0; ii < itemType.Length; ii++)
                        {
                            Originaldup = itemType[ii].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(RId, Originaldup, perchType, PrintFlag, withAdd);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(RId, Originaldup, perchType, PrintFlag, withAdd);
                    }
                }
                ABM_6.Reports.Master.rptViewerCustomer rptView;
                // pick is at least 1 here, because the zero case returned earlier.
                if (pick != 0)
                {
                    rptView = new ABM_6.Reports.Master.rptViewerCustomer();
                    rptView.ReportPath = Program.oGlobal.RptPath;
                    rptView.ParameterFieldCount = 3;
                    // paraValues has ten slots. For challan, transport and packing slip prints
                    // only slot 0, the machine id, is filled.
                    string[] paraValues = new string[10];
                    paraValues[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        rptView.ReportName = "ChallanNew.rpt";
                        rptExport = "ChallanNew.rpt";

                        // Without preview the report goes straight to the printer with a parameter
                        // count of 3. With preview a viewer window opens, with the machine id as
                        // its first item.
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptExport, Program.oGlobal.RptPath, 3, paraValues);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptView.item[0] = Program.oGlobal.MacId.ToString();
                            rptView.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptView.ReportName = "Transport.rpt";
                        rptExport = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptExport, Program.oGlobal.RptPath, 3, paraValues);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptView.item[0] = Program.oGlobal.MacId.ToString();
                            rptView.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        // Packing slips reuse the challan report file, and their direct print
                        // passes a parameter count of 2 instead of 3.
                        rptView.ReportName = "ChallanNew.rpt";
                        rptExport = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptExport, Program.oGlobal.RptPath, 2, paraValues);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptView.item[0] = Program.oGlobal.MacId.ToString();
                            rptView.Show();
                        }
                    }
                    else
                    {
                        int jj;
                        // Produces one report per entry of ReportNameInvoice. A new viewer is made
                        // on each pass, so every copy type opens in its own window. itemType[jj]
                        // must exist for each jj because the two arrays are read by the same
                        // index; for example, two copy types give two reports, each with its own
                        // copy type as the second parameter.
                        for (jj = 0; this.ReportNameInvoice.Length > jj; jj++)
                        {
                            rptView = new ABM_6.Reports.Master.rptViewerCustomer();
                            rptView.ReportName = this.ReportNameInvoice[jj].ToString() + ".rpt";
                            rptExport = this.ReportNameInvoice[jj].ToString() + ".rpt";
                            rptView.ReportPath = Program.oGlobal.RptPath;
                            rptView.ParameterFieldCount = 3;

                            if (chkPrintPreview.Checked == false)
                            {
                                // paraValues is shared across passes, so slot 1 is overwritten
                                // with the current copy type before each direct print.
                                paraValues[0] = Program.oGlobal.MacId.ToString();
                                paraValues[1] = this.itemType[jj].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptExport, Program.oGlobal.RptPath, 3, paraValues);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                rptView.item[0] = Program.oGlobal.MacId.ToString();
                                rptView.item[1] = this.itemType[jj].ToString();
                                rptView.Show();
                            }
                        }
                    }





                }

            }

            catch (System.Exception excep)
            {
                // Errors are shown to the user and written to the exception log, together with the
                // form and method name. Nothing is rethrown, and steps already done, such as
                // clearing the report table, are not undone.
                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Read_InvoiceData_ToPrintNew
        /// <summary>
        /// Function to Read and Insert Data To InvoicePrint Table
        /// </summary>

        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            // Follows the same collection and insert steps as Read_InvoiceData_ToPrintNew1, but
            // only rows that are both ticked and visible are printed. Only one report is opened,
            // however many copy types were chosen.
            try
            {
                int i = dataGridView1.Rows.Count;
                string invType1 = "";
                string rptExport = "";
                System.Collections.Generic.List<long> invId = new System.Collections.Generic.List<long>();
                int m = 0;
                for (m = 0; m < i; m++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, m].Value) == true)
                    {
                        // Rows hidden by filtering are skipped even when ticked, so the print
                        // matches the rows the user can see.
                        if (dataGridView1.Rows[m].Visible == true)
                        {
                            invId.Add(long.Parse(dataGridView1["IM_Id", m].Value.ToString()));
                        }
                    }
                }

                int pick = invId.Count;

                if (pick == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int d;
                d = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();

                char withAdd = 'T';


                invType1 = Convert.ToString(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", ""));

                if (PrintFlag == "Invoice")
                {
                    if (invType1.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew InvoiceMul = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        InvoiceMul.ShowDialog();
                        this.itemType = InvoiceMul.item;
                        this.ReportNameInvoice = InvoiceMul.ReportNameInvoice;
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
                    this.Originaldup = "Original";
                }
                for (m = 0; m < pick; m++)
                {
                    string perchType = "";

                    long RId = long.Parse(invId[m].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            perchType = "False";
                        }
                    }
                    if (ChkWithAddress.Checked == true)
                    {
                        withAdd = 'Y';
                    }
                    else
                    {
                        withAdd = 'N';
                    }

                    // The rows for every chosen copy type are still inserted, even though only one
                    // report is opened below.
                    if (PrintFlag == "Invoice")
                    {
                        int ii;
                        for (ii = 0; ii < itemType.Length; ii++)
                        {
                            Originaldup = itemType[ii].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(RId, Originaldup, perchType, PrintFlag, withAdd);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(RId, Originaldup, perchType, PrintFlag, withAdd);
                    }
                }

                ABM_6.Reports.Master.rptViewerCustomer rptViewCustomer = new ABM_6.Reports.Master.rptViewerCustomer();

                if (pick != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        rptViewCustomer.ReportName = "ChallanNew.rpt";
                        rptExport = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptViewCustomer.ReportName = "Transport.rpt";
                        rptExport = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptViewCustomer.ReportName = "ChallanNew.rpt";
                        rptExport = "ChallanNew.rpt";
                    }
                    else
                    {
                        // For an invoice only the first report name is used, so ReportNameInvoice
                        // must hold at least one entry at this point.
                        rptViewCustomer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        rptExport = ReportNameInvoice[0].ToString() + ".rpt";
                    }


                    rptViewCustomer.ReportPath = Program.oGlobal.RptPath;

                    rptViewCustomer.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // Only invoice prints read ExportFlag from the company INI, and it falls
                        // back to "F" when the key is missing.
                        rptViewCustomer.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }
                    string[] paraValues = new string[10];
                    paraValues[0] = Program.oGlobal.MacId.ToString();

                    // Only the machine id is passed, with no copy type, unlike the per-copy-type
                    // reports in Read_InvoiceData_ToPrintNew1.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptExport, Program.oGlobal.RptPath, 3, paraValues);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rptViewCustomer.item[0] = Program.oGlobal.MacId.ToString();
                        rptViewCustomer.Show();
                    }
                }

            }

            catch (System.Exception excep)
            {

                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Both amount range boxes share the single rule in KeyPressValidation.
                KeyPressValidation(ref txtAmountFrom, e);
            }

            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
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

            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #region KeyPressValidation
        /// <summary>
        /// Function to Validate Amount(Ex-123.25)
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            // Digits (48 to 57) and backspace (8) are always allowed, and a decimal point (46)
            // only while the text has none yet. For example, after "12" a '.' is accepted, giving
            // "12."; once "12.5" is there, a second '.' is rejected by setting Handled. The check
            // looks at the whole text, not at the caret position or the selection.
            try
            {
                if (t.Text.Contains(Convert.ToChar(".")))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) & (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) & (e.KeyChar != 8) & (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }

            }
            catch (System.Exception excep)
            {

                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region Event

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Every change to the transport text reloads the grid through Fill_InviceGridView,
                // once for each keystroke.
                Fill_InviceGridView();
            }

            catch (System.Exception excep)
            {

                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }



        #region SendSMS
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                // The ids of ticked rows are joined with commas and the trailing comma is then
                // cut, so ticked ids 12 and 15 give "12,15". With nothing ticked the string stays
                // empty, and no message is built or shown.
                int i = dataGridView1.Rows.Count;
                string invId = "";
                int invSel = 0;
                int m;
                for (m = 0; m < i; m++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, m].Value) == true)
                    {
                        long invId1 = 0;
                        invId1 = long.Parse(dataGridView1["IM_Id", m].Value.ToString());
                        invId = invId + invId1.ToString() + ",";
                        invSel = invSel + 1;
                    }
                }
                if (invSel > 0)
                {
                    invId = invId.Substring(0, invId.Length - 1);
                }
                else
                {
                    invId = "";
                }

                System.Collections.Generic.List<ABM6_Account.Account> allAcc;
                allAcc = new System.Collections.Generic.List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (invId != "")
                {
                    // This call fills allAcc through ref and returns the invoices. allAcc[m] is
                    // paired with lstInvoice[m], so both lists must come back in the same order
                    // and with the same length.
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref allAcc, invId);


                    for (m = 0; m < lstInvoice.Count; m++)
                    {
                        string invVar;
                        // This is the default template, used when the company INI has no SMS1
                        // entry under SMS. The template is read again for each invoice because the
                        // walk below uses up invSMS.
                        invVar = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";

                        string invSMS = "";
                        invSMS = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", invVar);

                        string fullMsg = "";
                        // Each message line starts with the customer's first mobile number and a
                        // comma, which makes a two-field CSV line of number and text.
                        fullMsg = allAcc[m].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        bool MsgRead = invSMS.Contains("@");
                        // Walks the template one placeholder at a time. The text before each '@'
                        // is copied as it is. The word after the '@', up to the next space, is
                        // replaced with invoice data. "@Cmpname" is only recognised when it is all
                        // that is left of the template, so it must come last. For example, "Due
                        // @Cmpname" ends as "Due " followed by the company name. Any other word
                        // after an '@' is copied as it stands, and the text after the last
                        // placeholder is added once the walk ends.
                        for (int ii = 0; MsgRead == true; ii++)
                        {
                            string nextReadVar = "";
                            // The loop only runs while an '@' remains, so IndexOf always finds
                            // one here.
                            int nextVar = invSMS.IndexOf("@");
                            nextReadVar = invSMS.Substring(0, nextVar);
                            fullMsg = fullMsg + nextReadVar;
                            invSMS = invSMS.Substring(nextVar);

                            int nextVar1 = invSMS.IndexOf(" ");
                            // invSMS now begins with '@', so a space can never sit at index 0. A
                            // positive index means a word followed by more text, while -1 means
                            // this placeholder is the last word of the template.
                            if (nextVar1 > 0)
                            {
                                nextReadVar = invSMS.Substring(0, nextVar1);

                                if (nextReadVar == "@Invno")
                                {
                                    fullMsg = fullMsg + lstInvoice[m].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    invSMS = invSMS.Substring(nextVar1);
                                }
                                else if (nextReadVar == "@Invdate")
                                {

                                    fullMsg = fullMsg + lstInvoice[m].Date__IM_Date.ToShortDateString() + " ";
                                    invSMS = invSMS.Substring(nextVar1);
                                }
                                else if (nextReadVar == "@invamt")
                                {
                                    fullMsg = fullMsg + lstInvoice[m].BillAmt__IM_BillAmt.ToString() + " ";
                                    invSMS = invSMS.Substring(nextVar1);
                                }
                                else
                                {
                                    fullMsg = fullMsg + nextReadVar;
                                    invSMS = invSMS.Substring(nextVar1);
                                }
                                if (invSMS == "@Cmpname")
                                {
                                    invSMS = "";
                                    fullMsg = fullMsg + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (invSMS == "@Cmpname")
                                {
                                    invSMS = "";
                                    fullMsg = fullMsg + Program.CmpName.ToString();
                                }
                                else
                                {
                                    fullMsg = fullMsg + invSMS;
                                    invSMS = "";
                                }
                            }

                            MsgRead = invSMS.Contains("@");
                        }
                        // Any text left after the last '@' is added here. When the walk used up
                        // the whole template, this adds nothing.
                        fullMsg = fullMsg + invSMS;


                        string myDocPath = AppDomain.CurrentDomain.BaseDirectory;
                        // The SMS and Outbox folders under the application folder are created
                        // together, and only when the SMS folder is missing. An SMS folder that
                        // already exists without an Outbox folder is left as it is.
                        if (!System.IO.Directory.Exists(myDocPath + "\\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(myDocPath + "\\SMS");

                            #region Out Box Mail
                            if (!System.IO.Directory.Exists(myDocPath + "\\SMS" + "\\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(myDocPath + "\\SMS" + "\\Outbox");
                            }
                            #endregion
                        }
                        // Timestamp to the second: a four-digit year, a two-digit month and day,
                        // an underscore, then a two-digit hour, minute and second.
                        string strFormID = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        // The file name joins the company code, the timestamp and the invoice's
                        // InvNo. FileMode.Create replaces any file with the same name, which
                        // happens when the same invoice is written twice within one second.
                        string pathForSMS = myDocPath + "SMS\\" + Program.CmpCode.ToString() + "_" + strFormID + "_" + lstInvoice[m].InvNo__IM_InvNo.ToString() + ".csv";
                        FileStream fs = new FileStream(pathForSMS, FileMode.Create, FileAccess.Write);
                        StreamWriter sw = new StreamWriter(fs);
                        // Each file holds the single message line for one invoice.
                        sw.WriteLine(fullMsg);
                        sw.Close();

                    }

                    // Shown once, after the files for all selected invoices are written.
                    MessageBox.Show("Success......");
                }


            }

            catch (System.Exception excep)
            {

                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Payment days accept digits and backspace only, so no sign or decimal point can
                // be typed.
                if ((e.KeyChar <= 47 || e.KeyChar >= 58) & (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }

            catch (System.Exception excep)
            {

                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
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

            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is reloaded only while FilterFlag holds "T"; with any other value this
                // selection change does nothing.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }

            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Uses the same FilterFlag gate as the cash/credit filter above.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }

            catch (System.Exception excep)
            {

                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                // A record is chosen in one of two ways. When CurrentRowFlag is "T", exactly one
                // ticked row is required, and Get_Selected_Invoices returns the count in m and the
                // id in GvId. Otherwise the highlighted row is used.
                int m = 0, k;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {

                    Get_Selected_Invoices(ref m, ref GvId);
                    // With no ticked row or several, every tick is cleared and focus returns to
                    // the current row's tick cell so the user can pick again.
                    if (m > 1 || m == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (k = 0; k < dataGridView1.Rows.Count; k++)
                        {
                            dataGridView1[0, k].Value = 0;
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
                    // The last grid row is ignored, so clicking while it is current leaves
                    // everything unchanged.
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

                // The row's current IM_RcvdChallan value is sent to the update. The grid is then
                // refilled, and GvId is reset to 0 so a later click cannot reuse this id.
                string IM_RcvdChallan = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, IM_RcvdChallan);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                GvId = 0;
            }

            catch (System.Exception excep)
            {

                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains(Convert.ToChar("-")))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) & (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) & (e.KeyChar != 8) & (e.KeyChar != 45))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }

            catch (System.Exception excep)
            {

                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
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
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {

                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;
                this.intRow = row.Index;
                // An empty percentage stops the update before the selection is read.
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                string invId = "";
                int invSel = 0;
                // Get_Selected_Invoices returns the id list and sets invSel to the number of
                // ticked rows. Zero ticked rows ends the method with a warning.
                invId = Get_Selected_Invoices(ref invSel);
                if (invSel > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        double aPer = 0;
                        aPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());

                        Program.ObjInvoiceDL.Update_AgentComm(invId, aPer);

                        MessageBox.Show("Update Record Saved Successfully .");

                        int i;
                        // Copies the saved percentage into the ticked, visible rows without
                        // reloading from the database. The loop stops before the last grid row.
                        for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // The box is reset to "0" only after a confirmed update. Choosing No
                        // leaves the typed value in place.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }

            }

            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Digits, backspace and any number of '.' are accepted. Unlike KeyPressValidation,
                // repeated points are not blocked here.
                if ((e.KeyChar < 48 || e.KeyChar > 57) & (e.KeyChar != 8) & (e.KeyChar != 46))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }

            catch (System.Exception excep)
            {

                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;
                this.intRow = row.Index;

                // Generating commission needs an agent chosen in alstagent, because its SelId is
                // handed to the commission form.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }

                string invId = "";
                int invSel = 0;
                bool invUnpaid = false;
                // Get_Selected_PaidInvoices returns the id list and the ticked count in invSel. It
                // also reports through invUnpaid whether an unpaid record is among them, which is
                // checked next.
                invId = Get_Selected_PaidInvoices(ref invSel, ref invUnpaid);
                int ii = invId.Length;
                if (invSel > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A single unpaid record among the ticked ones blocks the whole batch.
                if (invUnpaid == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }
                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        // UpdateAFlag is set to "F" before the commission form opens. The form is
                        // shown without waiting, as an MDI child given DirectFlag "T", the id list
                        // and the agent id, so this list stays usable while it is open.
                        UpdateAFlag = "F";
                        ABM_6.Forms.Invoice.frmAgentcommNew Acomm = new ABM_6.Forms.Invoice.frmAgentcommNew();
                        Acomm.DirectFlag = "T";
                        Acomm.strChallanId = invId;
                        Acomm.AgentId = alstagent.SelId;
                        Acomm.MdiParent = this.MdiParent;
                        Acomm.Show();
                        break;
                    case DialogResult.No:
                        break;
                }

            }

            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~" + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + excep.Message + " Source : " + excep.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



    }
}
