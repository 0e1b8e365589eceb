/*
 * Prints, previews and sends SMS files for the invoices ticked in the first column of
 * dataGridView1, and holds the key filters and smaller handlers of the invoice list. Both print
 * methods collect the IM_Id of each ticked row and call Delete_rpt_invoice(0) once. They then copy
 * every invoice through InsertData_FromInvoice_ToRptInvoice and either send a .rpt report straight
 * to the printer or show it in rptViewerCustomer, passing the machine id as the first parameter.
 * For the "Invoice" flag, when the InvTypeOption INI value is "T", frmInvoiceMultiTypeNew supplies
 * the copy types and report names. They are stored in the form fields itemType and
 * ReportNameInvoice, which the later insert and print steps read back. btnSendSMS_Click fills a
 * text template for each selected invoice and writes one CSV file per invoice, while the
 * commission handlers push a percentage to the selected invoices or open frmAgentcommNew for paid
 * ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClassLibrary1;
using ExpandableGridView;
using MySql.Data.MySqlClient;
using ABM6_Invoice;
using ABM6_Reference;
using ABM6_Challan;
using ABM6_Account;
using ABM6_Item;
using ABM6_Voucher;
using ABM_6.Reports.Master;
using ObbeNix;
using ABM_6.Forms.Account;
using ABM_6.Forms.Voucher;
using ABM_6.Forms.Order;
using System.Linq;
using ABM_6.Forms.Invoice;
using System.Reflection;
using System.IO;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressRDList : Form
    {
        /// <summary>
        /// Prints the ticked invoices, including ticked rows that are hidden. For the "Invoice"
        /// flag it produces one report per entry in ReportNameInvoice. PrintFlag is compared with
        /// "Invoice", "Challan", "Transport" and "Packing Slip". Any other value is copied as a
        /// single "Original" copy, but at the printing step it follows the invoice branch and uses
        /// ReportNameInvoice.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {

                int rowcount = dataGridView1.Rows.Count;
                String FilterStr = "";
                string ReportName = "";
                List<long> Iid = new List<long>();

                // Stores the current row index in the form field intRow. With no current row, DR
                // is null, and the handler at the end shows and logs the exception before anything
                // is printed.
                DataGridViewRow DR = new DataGridViewRow();
                DR = dataGridView1.CurrentRow;
                intRow = DR.Index;
                for (int l = 0; l < rowcount; l++)
                {
                    // Column 0 is the tick box, and Convert.ToBoolean of a null cell value gives
                    // false, so an untouched cell counts as unticked.
                    if (Convert.ToBoolean(dataGridView1[0, l].Value) == true)
                    {
                        // A ticked row whose IM_Id cell is empty or not numeric makes Parse throw,
                        // which ends the whole print through the catch block.
                        Iid.Add(Int64.Parse(dataGridView1["IM_Id", l].Value.ToString()));
                    }
                }
                int e = Iid.Count;

                // With nothing ticked, the method warns and returns before the report data is
                // touched.
                if (e == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // Runs once per print, before any invoice is copied in by the inserts further
                    // down.
                    int deleteFlag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                    ABM6_Invoice.Defination.Invoice ABI1 = new ABM6_Invoice.Defination.Invoice();
                    // WithAdd always ends as 'Y' or 'N' from ChkWithAddress, so the initial 'T'
                    // never reaches the insert.
                    char WithAdd = 'T';
                    if (ChkWithAddress.Checked)
                    {
                        WithAdd = 'Y';
                    }
                    else
                    {
                        WithAdd = 'N';
                    }

                    // Reads InvTypeOption from the DBSalesGInvoiceList section of the company INI
                    // file, with an empty default. Only the value "T" opens the copy-type dialog
                    // below.
                    string InvPrintF = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                    if (PrintFlag == "Invoice")
                    {
                        // With any other option value, itemType and ReportNameInvoice keep
                        // whatever an earlier call left in them, and the loops below read those
                        // values.
                        if (InvPrintF.ToString() == "T")
                        {
                            Forms.Invoice.frmInvoiceMultiTypeNew frmIM = new Forms.Invoice.frmInvoiceMultiTypeNew();
                            frmIM.ShowDialog();
                            itemType = frmIM.item;
                            ReportNameInvoice = frmIM.ReportNameInvoice;
                            // An empty choice in the dialog ends the print here, after
                            // Delete_rpt_invoice has already run.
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

                        // Every non-invoice print is copied as a single copy labelled "Original".
                        Originaldup = "Original";
                    }

                    for (int i = 0; i < e; i++)
                    {
                        // chkSno becomes "False" only for Challan and Packing Slip when
                        // chkwithRate is unticked. In every other case it stays an empty string.
                        string chkSno = "";
                        long Id = long.Parse(Iid[i].ToString());

                        if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                        {
                            if (chkwithRate.Checked == false)
                            {
                                chkSno = "False";
                            }
                        }

                        if (PrintFlag == "Invoice")
                        {
                            // Runs one insert per copy type. With 3 ticked invoices and 2 chosen
                            // types there are 6 inserts, and each one is tagged with its type
                            // through Originaldup.
                            for (int k = 0; k < itemType.Length; k++)
                            {
                                Originaldup = itemType[k].ToString();
                                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, chkSno, PrintFlag, WithAdd);
                            }

                        }
                        else
                        {
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, chkSno, PrintFlag, WithAdd);
                        }
                    }
                    ABM_6.Reports.Master.rptViewerCustomer frmDALLALIA;
                    if (e != 0)
                    {
                        frmDALLALIA = new rptViewerCustomer();
                        frmDALLALIA.ReportPath = Program.oGlobal.RptPath;
                        // The viewer is set up here, but only the Challan, Transport and Packing
                        // Slip previews below show this instance.
                        frmDALLALIA.ParameterFieldCount = 3;

                        // Holds the report parameters for direct printing. Slot 0 carries the
                        // machine id, slot 1 carries the copy type for invoices, and the other
                        // slots stay null.
                        String[] item1 = new string[10];
                        item1[0] = Program.oGlobal.MacId.ToString();
                        if (PrintFlag == "Challan")
                        {
                            frmDALLALIA.ReportName = "ChallanNew.rpt";
                            ReportName = "ChallanNew.rpt";
                            // An unticked chkPrintPreview sends the report straight to the printer
                            // through the static MyDirect_PrintToPrinter. A ticked box fills the
                            // viewer's own item array and shows the viewer without blocking.
                            if (chkPrintPreview.Checked == false)
                            {
                                rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item1);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                frmDALLALIA.item[0] = Program.oGlobal.MacId.ToString();
                                frmDALLALIA.Show();
                            }
                        }
                        else if (PrintFlag == "Transport")
                        {
                            frmDALLALIA.ReportName = "Transport.rpt";
                            ReportName = "Transport.rpt";
                            if (chkPrintPreview.Checked == false)
                            {
                                rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item1);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                frmDALLALIA.item[0] = Program.oGlobal.MacId.ToString();
                                frmDALLALIA.Show();
                            }
                        }
                        else if (PrintFlag == "Packing Slip")
                        {
                            frmDALLALIA.ReportName = "ChallanNew.rpt";
                            ReportName = "ChallanNew.rpt";
                            if (chkPrintPreview.Checked == false)
                            {
                                // Packing Slip uses the same ChallanNew.rpt as Challan but passes
                                // 2 as the parameter count, where the other direct prints pass 3.
                                rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, item1);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                frmDALLALIA.item[0] = Program.oGlobal.MacId.ToString();
                                frmDALLALIA.Show();
                            }
                        }
                        else
                        {
                            // ReportNameInvoice[k] is paired by index with itemType[k], so
                            // itemType needs at least as many entries as ReportNameInvoice. For
                            // names A and B, A.rpt gets itemType[0] and B.rpt gets itemType[1].
                            for (int k = 0; ReportNameInvoice.Length > k; k++)
                            {
                                // A new viewer is created for every report name, so previewing two
                                // reports opens two windows.
                                frmDALLALIA = new rptViewerCustomer();
                                frmDALLALIA.ReportName = ReportNameInvoice[k].ToString() + ".rpt";
                                ReportName = ReportNameInvoice[k].ToString() + ".rpt";
                                frmDALLALIA.ReportPath = Program.oGlobal.RptPath;
                                frmDALLALIA.ParameterFieldCount = 3;
                                if (chkPrintPreview.Checked == false)
                                {
                                    // item1 is reused on each pass, and only slot 1 changes
                                    // between reports.
                                    item1[0] = Program.oGlobal.MacId.ToString();
                                    item1[1] = itemType[k].ToString();
                                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item1);
                                }
                                else if (chkPrintPreview.Checked == true)
                                {
                                    frmDALLALIA.item[0] = Program.oGlobal.MacId.ToString();
                                    frmDALLALIA.item[1] = itemType[k].ToString();
                                    frmDALLALIA.Show();
                                }
                            }
                        }
                    }
                }//else
            }
            catch (Exception ex)
            {
                // Builds the message as the form name, the method name and the exception message
                // and source. It is shown to the user and then written to the exception log, and
                // the other handlers below repeat this pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the ticked invoices that are also visible, so rows hidden by a filter are skipped
        /// even when ticked. Unlike Read_InvoiceData_ToPrintNew1, it opens or prints a single
        /// report, and for invoices that report is named by the first entry of ReportNameInvoice.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                String FilterStr = "";
                string ReportName = "";
                List<long> Iid = new List<long>();
                for (int r = 0; r < rowcount; r++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, r].Value) == true)
                    {
                        // The Visible test is the only selection difference from the row loop in
                        // Read_InvoiceData_ToPrintNew1.
                        if (dataGridView1.Rows[r].Visible == true)
                        {
                            Iid.Add(Int64.Parse(dataGridView1["IM_Id", r].Value.ToString()));
                        }
                    }
                }
                int e = Iid.Count;
                if (e == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    int deleteFlag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                    ABM6_Invoice.Defination.Invoice ABI1 = new ABM6_Invoice.Defination.Invoice();
                    char WithAdd = 'T';
                    string InvPrintF="";
                    if (ChkWithAddress.Checked)
                    {
                        WithAdd = 'Y';
                    }
                    else
                    {
                        WithAdd = 'N';
                    }
                    // Uses the same INI switch as the other print method. Only the value "T" lets
                    // the user pick copy types and report names.
                    InvPrintF = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                    if (PrintFlag == "Invoice")
                    {
                        if (InvPrintF.ToString() == "T")
                        {
                            Forms.Invoice.frmInvoiceMultiTypeNew frmIM = new Forms.Invoice.frmInvoiceMultiTypeNew();
                            frmIM.ShowDialog();
                            itemType = frmIM.item;
                            ReportNameInvoice = frmIM.ReportNameInvoice;
                            // Leaving the dialog with no type chosen returns after the report data
                            // has already been reset by Delete_rpt_invoice.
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
                        Originaldup = "Original";
                    }
                    for (int i = 0; i < e; i++)
                    {
                        string chkSno = "";
                        long Id = long.Parse(Iid[i].ToString());

                        if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                        {
                            if (chkwithRate.Checked == false)
                            {
                                chkSno = "False";
                            }
                        }

                        if (PrintFlag == "Invoice")
                        {
                            // Every chosen copy type is inserted for every invoice, but only one
                            // report name is used further down.
                            for (int k = 0; k < itemType.Length; k++)
                            {
                                Originaldup = itemType[k].ToString();
                                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, chkSno, PrintFlag, WithAdd);
                            }

                        }
                        else
                        {
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, chkSno, PrintFlag, WithAdd);
                        }
                    }
                    // A single viewer serves every flag. Its report name is chosen below, and its
                    // path and parameter count are set after that choice.
                    ABM_6.Reports.Master.rptViewerCustomer frmDALLALIA = new rptViewerCustomer();
                    if (e != 0)
                    {

                        if (PrintFlag == "Challan")
                        {
                            frmDALLALIA.ReportName = "ChallanNew.rpt";
                            ReportName = "ChallanNew.rpt";
                        }
                        else if (PrintFlag == "Transport")
                        {
                            frmDALLALIA.ReportName = "Transport.rpt";
                            ReportName = "Transport.rpt";
                        }
                       
                        else if (PrintFlag == "Packing Slip")
                        {
                            frmDALLALIA.ReportName = "ChallanNew.rpt";
                            ReportName = "ChallanNew.rpt";
                        }
                        else
                        {
                            // Only ReportNameInvoice[0] is used. Any further report names chosen
                            // in the dialog are not printed by this method.
                            frmDALLALIA.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        }
                        frmDALLALIA.ReportPath = Program.oGlobal.RptPath;
                        frmDALLALIA.ParameterFieldCount = 3;
                        if (PrintFlag == "Invoice")
                        {
                            // Only invoice prints read ExportFlag from the INI file, and they
                            // default to "F" when the key is missing.
                            frmDALLALIA.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                        }
                       
                        String[] item1 = new string[10];
                        item1[0] = Program.oGlobal.MacId.ToString();
                        // Direct printing passes only the machine id in item1, with 3 as the
                        // parameter count, for every flag.
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item1);

                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            // The preview passes only the machine id. The copy type is not handed
                            // to the viewer in this method.
                            frmDALLALIA.item[0] = Program.oGlobal.MacId.ToString();
                            frmDALLALIA.Show();

                        }
                    }
                }//else
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Passes the text box by ref so the shared filter can read the text it already
                // holds.
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Allows digits (48 to 57) and backspace (8). It also allows a decimal point (46), but
        /// only while the box has none. For example, "12" then '.' is accepted, while "12.5" then
        /// '.' is rejected. The test looks at the whole text and not at the caret, and every other
        /// character, including control characters such as Ctrl+V (22), is blocked by setting
        /// Handled.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8)) { e.Handled = true; } else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46)) { e.Handled = true; } else { e.Handled = false; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Every change to the transport text reloads the grid, so each keystroke triggers
                // a refill.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes one SMS file per ticked invoice, including ticked rows that are hidden. It builds
        /// a comma-separated IM_Id list such as "12,15,20", loads the invoices and their accounts,
        /// and fills the SMS1 template for each one. With nothing ticked, it ends silently without
        /// a message.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                String FilterStr = "";
                int selflag = 0;

                string Imid = "";
                int j = 0;
                for (int l = 0; l < rowcount; l++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, l].Value) == true)
                    {
                        long im_id = 0;
                        im_id = Int64.Parse(dataGridView1["IM_Id", l].Value.ToString());
                        Imid = Imid + im_id.ToString() + ",";
                        j = j + 1;
                        
                    }
                }
                if (j > 0)
                {
                    // Drops the trailing comma, so "12,15," becomes "12,15".
                    Imid = Imid.Substring(0, Imid.Length - 1);
                }
                else
                {
                    Imid = "";
                }
                List<ABM6_Account.Account> AccList = new List<ABM6_Account.Account>();

                List<ABM6_Invoice.Defination.Invoice> InvList = new List<ABM6_Invoice.Defination.Invoice>();
                if( Imid!="")
                {
                // AccList is filled through ref and read by the same index as InvList, so
                // AccList[i] must be the account for InvList[i].
                InvList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccList, Imid);
                j = 0;
                for (int i = 0; InvList.Count > i; i++)
                {
                    string msg1 = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                    // The template is read from the SMS section again for each invoice. The
                    // built-in text is used only when the SMS1 key is missing.
                    string msg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", msg1);
                    // Every line starts with the first mobile number and a comma, which puts the
                    // number and the message in separate CSV fields.
                    string smsstr=AccList[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                    bool t=msg.Contains("@");
                    int cnt=0;
                    // Each pass copies the text before the next '@' and then cuts msg to start at
                    // that '@'. The token runs up to the next space, and a known token is replaced
                    // by its value and a space. For "Bill @Invno is Due @Cmpname" and invoice
                    // number 57, the first pass appends "Bill " and "57 ", which leaves " is Due
                    // @Cmpname". The second pass appends " is Due " and replaces the final token
                    // with the company name.
                    while (t)
                    {
                        string str="";
                        int n = msg.IndexOf("@");
                        str = msg.Substring(0, n);
                        smsstr = smsstr + str;
                        msg = msg.Substring(n);
                        int m = msg.IndexOf(" ");
                        // When no space follows, the placeholder runs to the end of the template.
                        if (m < 0) m = msg.Length;
                        if (m > 0)
                        {
                            str = msg.Substring(0, m);
                            if (str == "@Invno")
                            {
                                smsstr = smsstr + InvList[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                msg = msg.Substring(m);
                            }
                            else if (str == "@Invdate")
                            {
                                smsstr = smsstr + InvList[i].Date__IM_Date.Date.ToShortDateString() + " ";
                                msg = msg.Substring(m);
                            }
                            else if (str == "@invamt")
                            {
                                smsstr = smsstr + InvList[i].BillAmt__IM_BillAmt.ToString() + " ";
                                msg = msg.Substring(m);
                            }
                            else if (msg != "@Cmpname")
                            {
                                smsstr = smsstr + str;
                                msg = msg.Substring(m);
                            }
                            if (msg == "@Cmpname")
                            {
                                   msg="";
                                   smsstr += Program.CmpName.ToString();
                            }
                        }
                        else
                        {
                            if (msg == "@Cmpname")
                            {
                                msg = "";
                                smsstr += Program.CmpName.ToString();
                            }
                        }
                        // The loop ends when no '@' is left. A placeholder that is not recognised
                        // is copied as it is.
                        t = msg.Contains("@");
                        cnt++;
                    }
                    // Appends any plain text that follows the last placeholder.
                    smsstr = smsstr + msg;
                    string name = AppDomain.CurrentDomain.BaseDirectory;
                    // Outbox is created only in the same step that creates the SMS folder. The
                    // file below is written directly into the SMS folder.
                    if (!System.IO.Directory.Exists(name + "\\SMS"))
                    {
                        System.IO.Directory.CreateDirectory(name + "\\SMS");
                        if (!System.IO.Directory.Exists(name + "\\SMS\\Outbox"))
                        {
                            System.IO.Directory.CreateDirectory(name + "\\SMS\\Outbox");
                        }
                    }
                    // The stamp is the year, the two-digit month and day, an underscore, and then
                    // the two-digit hour, minute and second, so it changes only once per second.
                    string fname = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                    // The file is named with the company code, the time stamp and the invoice
                    // number. FileMode.Create overwrites an existing file, so two invoices with
                    // the same InvNo written in the same second share one file and only the last
                    // one remains.
                    string path = name + "SMS\\" + Program.CmpCode.ToString() + "_" + fname +  "_" +
                           InvList[i].InvNo__IM_InvNo.ToString() +
                           ".csv";
                    FileStream f = new FileStream(path, FileMode.Create, FileAccess.Write);
                    StreamWriter m_write = new StreamWriter(f);
                    m_write.WriteLine(smsstr);
                    // Closing the StreamWriter also closes the FileStream under it, and each file
                    // holds the single line built above.
                    m_write.Close();


                }

                    // Shown once, after every selected invoice has its file, and only when at
                    // least one row was ticked.
                    MessageBox.Show("Success......");
                

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // Only digits and backspace are accepted, so the payment days stay a whole number
                // without sign or decimal point.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8)) { e.Handled = true; } else { e.Handled = false; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads only while the form field FilterFlag is "T". With any other value,
                // changing the selection leaves the grid as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Uses the same FilterFlag gate as cmbCashCredit_SelectedIndexChanged before it
                // refills the grid.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Updates the received-challan flag of one invoice. When CurrentRowFlag is "T", exactly
        /// one ticked row is required and its id comes from Get_Selected_Invoices. Otherwise, the
        /// current row is used unless it is the last grid row. Afterwards the grid is refreshed
        /// through Update_FillGV.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int SelFlag = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelFlag, ref GvId);
                    // Zero ticked rows or more than one give the same warning. Every tick is then
                    // cleared and the focus returns to the tick column of the current row.
                    if (SelFlag > 1 || SelFlag == 0)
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
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last grid row is never taken, so a grid whose only row is current
                    // returns without updating.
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
                // This method assigns intRow only in the current-row mode. In the ticked-row mode,
                // the IM_RcvdChallan value is read from whatever row intRow already points to.
                string SelectCh = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, SelectCh);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                // GvId is cleared only after a successful update. When an exception occurs, it
                // keeps the selected id.
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Allows digits and backspace, plus one hyphen (45) while the text has none. For
                // example, "12" then '-' gives "12-", and a second '-' is blocked.
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8)) { e.Handled = true; } else { e.Handled = false; }

                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 45)) { e.Handled = true; } else { e.Handled = false; }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip text is set again on every hover over the button.
                DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the percentage in txtAgnetCommPer to the invoices that Get_Selected_Invoices
        /// returns, after a Yes/No confirmation. It needs a current row, because DR.Index throws
        /// without one, and it needs a non-empty percentage.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow DR = new DataGridViewRow();
                DR = dataGridView1.CurrentRow;
                intRow = DR.Index;
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string imid = "";
                int selFlag = 0;
                imid = Get_Selected_Invoices(ref selFlag);

                if (selFlag <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult dr = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:
                        {
                            double Per = 0;
                            Per = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                            Program.ObjInvoiceDL.Update_AgentComm(imid, Per);
                            MessageBox.Show("Update Record Saved Successfully .");
                            // The grid is updated in place instead of reloaded. Only ticked and
                            // visible rows get the new value, and the loop stops before the last
                            // grid row.
                            for (int ij = 0; ij < dataGridView1.Rows.Count - 1; ij++)
                            {
                                if (Convert.ToBoolean(dataGridView1[0, ij].Value) == true)
                                {
                                    if (dataGridView1.Rows[ij].Visible == true)
                                    {
                                        dataGridView1["IM_AgentCommPer", ij].Value = txtAgnetCommPer.Text.ToString();
                                    }
                                }
                            }
                            // Resetting the box to "0" means the next click passes the empty check
                            // and applies 0 unless the user types a new value.
                            txtAgnetCommPer.Text = "0";
                            break;
                        }
                    case DialogResult.No:
                        {
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Unlike KeyPressValidation, this accepts any number of decimal points, so the
                // conversion in BtnUpAComm_Click can still receive text that is not a number.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46)) { e.Handled = true; } else { e.Handled = false; }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens frmAgentcommNew for the selected paid invoices of the agent filtered in alstagent,
        /// after a Yes/No confirmation. It needs a current row, a non-zero agent id, at least one
        /// selected record, and a false IDExitsFlag.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow DR = new DataGridViewRow();
                DR = dataGridView1.CurrentRow;
                intRow = DR.Index;
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                string imid = "";
                int selFlag = 0;

                bool IDExitsFlag = false;
                imid = Get_Selected_PaidInvoices( ref selFlag,ref IDExitsFlag);
                int HowManyChar = imid.Length;
                
                if (selFlag <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The warning treats a true IDExitsFlag as a selection that includes invoices that
                // are not paid, and this check runs only after the selection count check.
                if (IDExitsFlag == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult dr = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:
                        {
                            // UpdateAFlag is set to "F" before the commission form opens.
                            // DirectFlag "T", the id list and the agent id are passed in, and the
                            // form opens without blocking as a child of the same MDI parent.
                            UpdateAFlag = "F";
                            ABM_6.Forms.Invoice.frmAgentcommNew frmGA = new ABM_6.Forms.Invoice.frmAgentcommNew();
                            frmGA.DirectFlag = "T";
                            frmGA.strChallanId = imid;
                            
                            frmGA.AgentId = alstagent.SelId;
                            frmGA.MdiParent = this.MdiParent;
                            frmGA.Show();
                            break;
                        }
                    case DialogResult.No:
                        {
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
