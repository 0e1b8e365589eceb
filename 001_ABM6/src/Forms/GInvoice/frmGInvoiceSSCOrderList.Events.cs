/*
 * Prints, messages and updates invoices chosen in a grid on an invoice list form, and filters
 * keystrokes in its search boxes. A row counts as chosen when its column 0 tick box is true, and
 * its invoice is named by the IM_Id cell. Printing runs in a fixed order: the report staging table
 * is cleared, rows for each chosen invoice are inserted, and a Crystal report file is sent either
 * straight to the printer or to a preview window, with the machine id as its query parameter. The
 * fields intRow, GvId, itemType, ReportNameInvoice and Originaldup carry state between these steps
 * and the form's other methods. Most handlers wrap their body in a try/catch that shows the error
 * and writes it to the exception log.
 */
#region Using...
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account;
using ClassLibrary1;
using ABM_6.Reports.Master;
using System.Reflection;
using System.IO;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
#endregion


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceSSCOrderList : Form
    {
        /// <summary>
        /// Prints or previews the ticked invoices as the form named by PrintFlag. It collects IM_Id
        /// values, works out the copy types, and inserts staging rows through
        /// InsertData_FromInvoice_ToRptInvoice. Then it picks a report file and prints it. The
        /// fields itemType and ReportNameInvoice are set here only by the multi-type dialog, and
        /// are read later in this same method.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {            
            try
            {
                int Count = dataGridView1.Rows.Count;
                string Name = "";
                string path = "";
                List<long> ids = new List<long>();
                // Only rows that are both ticked and visible are collected, so a ticked row hidden
                // by a filter is not printed. A tick cleared elsewhere by writing 0 reads as false
                // through Convert.ToBoolean.
                for (int rowNo = 0; rowNo < Count; rowNo++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, rowNo].Value))
                    {
                        if ((dataGridView1.Rows[rowNo].Visible))
                        {
                            // IM_Id must hold a whole number. A non-numeric cell makes long.Parse
                            // throw, and the catch block below reports it.
                            ids.Add(long.Parse(dataGridView1["IM_Id", rowNo].Value.ToString()));
                        }
                    }
                }
                int intSelCount = ids.Count;
                // With nothing selected, the method stops before it touches the report staging
                // table.
                if (intSelCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Runs once per print, ahead of every insert made in this run.
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice frmInvoice = new ABM6_Invoice.Defination.Invoice();
                // 'T' is only a starting value. Every pass of the loop below replaces it with 'Y'
                // or 'N' from ChkWithAddress.
                char IsAdress = 'T';
                // InvTypeOption in the DBSalesGInvoiceList section picks the mode. "T" shows the
                // multi-copy dialog; any other value, including the empty default, uses the single
                // type chosen in cmbInvoiceType.
                Name = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (Name.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objInvoiceType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        // The dialog is modal, so item and ReportNameInvoice are read only after
                        // it closes. An empty item array means nothing was chosen, and the print
                        // is abandoned.
                        objInvoiceType.ShowDialog();
                        itemType = objInvoiceType.item;
                        ReportNameInvoice = objInvoiceType.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // In single-type mode the combo item supplies both values: Text becomes
                        // the copy label and Text2 the report file stem. For example, Text2 "InvA"
                        // gives path "InvA.rpt".
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        path = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Every non-invoice print stages one copy per invoice, labelled "Original".
                    Originaldup = "Original";
                }

                #region Read
                for (int k = 0; k < intSelCount; k++)
                {
                    // flagShowRate stays empty for every print except Challan and Packing Slip
                    // printed with chkwithRate unticked; those pass "False".
                    string flagShowRate = "";
                    long rowId = long.Parse(ids[k].ToString());

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!this.chkwithRate.Checked)
                        {
                            flagShowRate = "False";
                        }
                    }

                    if (ChkWithAddress.Checked)
                    {
                        IsAdress = 'Y';
                    }
                    else
                    {
                        IsAdress = 'N';
                    }

                    // Multi-type mode stages one copy per chosen type. Two ticked invoices with
                    // three chosen types make six insert calls, each with Originaldup set to that
                    // type.
                    if (PrintFlag == "Invoice" && Name.ToString() == "T")
                    {
                        for (int x = 0; x < itemType.Length; x++)
                        {
                            Originaldup = itemType[x].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(rowId, Originaldup, flagShowRate, PrintFlag, IsAdress);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(rowId, Originaldup, flagShowRate, PrintFlag, IsAdress);
                    }
                }
                #endregion

                rptViewerCustomer objReport = new rptViewerCustomer();

                if (intSelCount != 0)
                {
                    
                    // Challan and Packing Slip share ChallanNew.rpt, and Transport uses
                    // Transport.rpt. ReportName and path are set together because direct printing
                    // reads path while preview reads ReportName.
                    if (PrintFlag == "Challan")
                    {
                        objReport.ReportName = "ChallanNew.rpt";
                        path = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objReport.ReportName = "Transport.rpt";
                        path = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objReport.ReportName = "ChallanNew.rpt";
                        path = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Invoice" && Name.ToString() != "T")
                    {
                        objReport.ReportName = path;
                    }
                    else
                    {
                        // Any other PrintFlag uses the first report name, which comes from the
                        // copy-type dialog. The combo-box branch keeps the path chosen above.
                        objReport.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        path = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    // ParameterFieldCount 3 matches the count passed to MyDirect_PrintToPrinter.
                    // Only the first of the ten query slots is filled, with the machine id.
                    objReport.ReportPath = Program.oGlobal.RptPath;
                    objReport.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is read only for invoices and defaults to "F" when the INI
                        // key is absent.
                        objReport.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }
                    string[] arrsQueryp = new string[10];
                    arrsQueryp[0] = Program.oGlobal.MacId.ToString();
                    // With chkPrintPreview unticked, the report goes to the printer through the
                    // static MyDirect_PrintToPrinter. When ticked, the viewer opens non-modally
                    // with the same machine id in item[0], and the method returns at once.
                    if (!this.chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(path, Program.oGlobal.RptPath, 3, arrsQueryp);
                    }
                    else if (this.chkPrintPreview.Checked)
                    {
                        objReport.item[0] = Program.oGlobal.MacId.ToString();
                        objReport.Show();
                    }
                }
            }
            catch (Exception Ex)
            {
                // Builds "Err ~ form ~ Method() : message Source : source". GetCurrentMethod names
                // the enclosing handler, so the same text serves every method. The message is
                // shown and logged, and the exception is not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Both amount boxes share KeyPressValidation, so they accept the same characters.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits (codes 48 to 57), backspace (8), and one decimal point. The point is
        /// allowed only while the box holds none: in "12" a '.' is accepted, in "12.5" it is
        /// rejected. Setting Handled to true drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the grid on every change to the transport text, so each keystroke reruns the
        /// query.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Routes the print to a handler chosen by the exact, case-sensitive text of cmbPrintList.
        /// InvoiceList, CustomerWiseSummary and AgentWiseSummary do nothing. Cust Due List and
        /// CustWise Outstanding share one handler. intRow is set from the current row first, for
        /// the handlers that read it.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                string PrintFlag;

                PrintFlag = cmbPrintList.Text.ToString();
                if (PrintFlag == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (cmbPrintList.Text == "Haste Invoice")
                {
                    Print_HasteInvoice();
                }
                else if (cmbPrintList.Text == "InvoiceNew")
                {
                    Print_Invoice();
                }
                else if (PrintFlag == "InvoiceList" || PrintFlag == "CustomerWiseSummary" || PrintFlag == "AgentWiseSummary")
                {
                }
                else if (PrintFlag == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (PrintFlag == "Cust Due List")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintFlag == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintFlag == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (PrintFlag == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (PrintFlag == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (PrintFlag == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (PrintFlag == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (PrintFlag == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (PrintFlag == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }               
                else if (PrintFlag == "Delivery Challan New" || PrintFlag == "Packing Slip New")
                {
                    Print_DelivaryChallan();
                }
                else
                {
                        // Any text not matched above, including an empty one, prints through
                        // Print_InvoiceListNew.
                        Print_InvoiceListNew();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For each ticked invoice, writes a one-line CSV file holding the customer's mobile number
        /// and a message. The message is built from an INI template whose @ tokens are replaced
        /// with invoice values. One file is written per invoice in the application's SMS folder.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int Count = dataGridView1.Rows.Count;                
                string ids = "";
                int SelCount = 0;
                // Unlike printing, visibility is not checked here, so ticked rows hidden by a
                // filter are included.
                for (int rowNo = 0; rowNo < Count; rowNo++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, rowNo].Value))
                    {
                        long AccId = 0;
                        AccId = long.Parse(dataGridView1["IM_Id", rowNo].Value.ToString());
                        ids += AccId.ToString() + ",";
                        SelCount += 1;
                    }
                }
                if (SelCount > 0)
                {
                    // Drops the trailing comma, so ticked ids 12 and 15 give "12,15".
                    ids = ids.Substring(0, ids.Length - 1);
                }
                else
                {
                    ids = "";
                }


                List<ABM6_Account.Account> l = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> l1 = new List<ABM6_Invoice.Defination.Invoice>();
                if (ids != "")
                {
                    // Accounts come back in l and invoices in l1, and they are paired by index.
                    // l[i] must be the customer of l1[i].
                    l1 = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref l, ids);
                    for (int i = 0; i < l1.Count; i++)
                    {
                        // This default applies only when the SMS1 key in the SMS section of the
                        // company INI is absent.
                        string sms = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";

                        string msg, console;
                        int j;

                        sms = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", sms);
                        // Starting msg with the mobile number and a comma makes each file one line
                        // of the form mobile,message.
                        msg = l[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool loop = true;
                        j = 0;
                        // The template is consumed left to right. Each pass copies the literal
                        // text up to the next "@" into msg, then replaces one placeholder token
                        // with its invoice value and drops that token from the template. The loop
                        // ends once the template is used up; text with no "@" left is copied as it is.
                        while (loop == true)
                        {
                            console = "";
                            int ind;
                            ind = sms.IndexOf("@");
                            if (ind < 0)
                            {
                                msg = msg + sms;
                                break;
                            }
                            console = sms.Substring(0, ind);
                            msg = msg + console;
                            sms = sms.Substring(ind);
                            // A token ends at the next space. A matched value is appended with a
                            // trailing space, and the template then resumes at that space. "Bill
                            // @Invno due" with invoice 101 gives "Bill 101 " followed by " due".
                            int ind1 = sms.IndexOf(" ");
                            if (ind1 > 0)
                            {
                                console = sms.Substring(0, ind1);
                                // Matching is case-sensitive and exact: "@invamt" is lower case,
                                // while "@Invno", "@Invdate" and "@Cmpname" are capitalised.
                                if (console == "@Invno")
                                {
                                    msg = msg + l1[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    sms = sms.Substring(ind1);
                                }
                                else if (console == "@Invdate")
                                {
                                    msg = msg + l1[i].Date__IM_Date.ToShortDateString() + " ";
                                    sms = sms.Substring(ind1);
                                }
                                else if (console == "@invamt")
                                {
                                    msg = msg + l1[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    sms = sms.Substring(ind1);
                                }
                                else if (console == "@Cmpname")
                                {
                                    msg = msg + Program.CmpName.ToString() + " ";
                                    sms = sms.Substring(ind1);
                                }
                                // Only @Cmpname is recognised as the very last token, where no
                                // space follows it. It is replaced with the company name, and the
                                // template is emptied to end the loop.
                                if (sms == "@Cmpname")
                                {
                                    sms = "";
                                    msg = msg + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (sms == "@Cmpname")
                                {
                                    sms = "";
                                    msg = msg + Program.CmpName.ToString();
                                }
                            }
                            // An unmatched token, or any other token left at the end, loses its
                            // "@" to msg here. Its remaining text is then copied literally on the
                            // next pass, so "@foo bar" appears as "@foo bar".
                            if (sms.Length > 0 && sms[0] == '@')
                            {
                                msg = msg + sms.Substring(0, 1);
                                sms = sms.Substring(1);
                            }
                            loop = sms != "";
                        }
                        
                        // The CSV files go straight into the SMS folder under the application base
                        // directory. Outbox is created only in the same pass that creates SMS.
                        string path = AppDomain.CurrentDomain.BaseDirectory;
                        if (!Directory.Exists(path + "\\SMS"))
                        {
                            Directory.CreateDirectory(path + "\\SMS");
                            if (!Directory.Exists(path + "\\SMS" + "\\Outbox"))
                            {
                                Directory.CreateDirectory(path + "\\SMS" + "\\Outbox");
                            }
                        }

                        // The stamp is the year, two-digit month and day, an underscore, then
                        // two-digit hour, minute and second.
                        string Ticks = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00");
                        // FileMode.Create replaces any existing file. Two sends for the same
                        // invoice number within the same second write to one name.
                        string fname = path + "SMS\\" + Program.CmpCode.ToString() + "_" + Ticks + "_" + l1[i].InvNo__IM_InvNo.ToString() + ".csv";
                        FileStream fs = new FileStream(fname, FileMode.Create, FileAccess.Write);
                        StreamWriter w = new StreamWriter(fs);
                        w.WriteLine(msg);
                        w.Close();
                    }
                    // Shown once after all files are written. Nothing is shown when no row is
                    // ticked.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
       
        /// <summary>
        /// Accepts only digits and backspace, so the payment-days box cannot take a sign or a
        /// decimal point.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only while FilterFlag is "T"; any other value leaves the
                // grid as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the received-challan flag for one invoice, either the single ticked row or the
        /// current row. It then refreshes the grid and clears GvId.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int res =0;
                // CurrentRowFlag "T" selects by tick box; any other value uses the grid's current
                // row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref res, ref GvId);
                    // Exactly one tick is required. Otherwise every tick is cleared, and focus
                    // returns to column 0 of the current row.
                    if (res > 1 || res == 0)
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
                    // Nothing happens when there is no current row or when it is the grid's last
                    // row.
                    if (dataGridView1.CurrentRow == null || dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                string strYesNo = "";
                // The flag value is read from the grid row intRow. In the ticked-row branch,
                // Get_Selected_Invoices set intRow to the row of the ticked invoice.
                strYesNo = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                // Sends the invoice id with the flag value currently shown in its grid cell.
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId,  strYesNo);
                MessageBox.Show("Record Update Successfully");
                // The grid is refreshed, and then GvId is reset to 0 so the next click starts with
                // no leftover id.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same rule as KeyPressValidation, but with a single '-' instead of a decimal point: "12"
        /// accepts '-', "12-3" does not.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != '-'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The tooltip is set each time the pointer hovers over the button.
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the percentage typed in txtAgnetCommPer to every ticked invoice after a Yes/No
        /// confirmation. It then copies the value into the grid's IM_AgentCommPer cells and resets
        /// the box to "0".
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // Only an empty box is rejected. After a save the box holds "0", so a second click
                // can write 0 percent.
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                string str = "";
                int iRow = 0;
                // Returns the ids of the ticked invoices as one string and their count in iRow. An
                // iRow of 0 or less means nothing is ticked.
                str = Get_Selected_Invoices(ref iRow);
                if (iRow <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        double APer = 0;
                        APer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(str, APer);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // Mirrors the saved value in the grid only for rows that are ticked and
                        // visible. The grid's last row is excluded, because the loop stops before
                        // index Count - 1.
                        for (int rowNo = 0; rowNo < dataGridView1.Rows.Count - 1; rowNo++)
                        {
                            if (System.Convert.ToBoolean(dataGridView1[0, rowNo].Value))
                            {
                                if ((dataGridView1.Rows[rowNo].Visible))
                                {
                                    dataGridView1["IM_AgentCommPer", rowNo].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits, backspace and '.', without limiting how many points are typed.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the agent commission form for the ticked invoices. This needs an agent filter, at
        /// least one ticked row, and only paid invoices.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // A SelId of 0 means no agent is chosen in the filter.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstagent.Focus();
                    return;
                }
                string str = "";
                int iRow = 0;
                bool IsNotPaid = false;
                // Returns the ticked invoice ids as a string and their count in iRow. It sets
                // IsNotPaid when any ticked invoice is not paid, and one unpaid invoice blocks the
                // whole run.
                str = Get_Selected_PaidInvoices(ref iRow, ref IsNotPaid);
                int StrLen = str.Length;
                if (iRow <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (IsNotPaid == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // UpdateAFlag is set to "F" before the commission form opens.
                        UpdateAFlag = "F";
                        ABM_6.Forms.Invoice.frmAgentcommNew frm = new ABM_6.Forms.Invoice.frmAgentcommNew();
                        frm.DirectFlag = "T";
                        frm.strChallanId = str;
                        frm.AgentId = alstagent.SelId;
                        frm.MdiParent = this.MdiParent;
                        // The form opens as a non-modal MDI child, so this handler returns while
                        // that form stays open.
                        frm.Show();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints or previews InvoiceListDetail.rpt for the ticked invoices. Any ticked row marked
        /// "reference" stops it. Afterwards every tick is cleared.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int Count = dataGridView1.Rows.Count;
                string path = "";
                List<long> ids = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string str = "";
                int iRow = 0;

                for (int i = 0; i < Count; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if ((dataGridView1.Rows[i].Visible))
                        {
                            // Column 5 is tested by position, with an exact, case-sensitive match
                            // on "reference". One such ticked, visible row stops the whole print.
                            if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() == "reference"))
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }

                str = Get_Selected_Invoices(ref iRow);
                if (iRow <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int res;
                // Runs before the detail rows are inserted, in the same order as
                // Read_InvoiceData_ToPrintNew.
                res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                res = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(str);                

                rptViewerCustomer objReport = new rptViewerCustomer();
                objReport.ReportName = "InvoiceListDetail.rpt";
                path = "InvoiceListDetail.rpt";
                objReport.ReportPath = Program.oGlobal.RptPath;
                objReport.ParameterFieldCount = 3;
                string[] arrsQueryp = new string[10];
                arrsQueryp[0] = Program.oGlobal.MacId.ToString();
                if (!this.chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(path, Program.oGlobal.RptPath, 3, arrsQueryp);
                }
                else if (this.chkPrintPreview.Checked)
                {
                    objReport.item[0] = Program.oGlobal.MacId.ToString();
                    objReport.Show();
                }
                // Clearing the ticks with 0 leaves them false to Convert.ToBoolean, so a later
                // action starts with nothing selected.
                Count = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }                            

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;                
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
