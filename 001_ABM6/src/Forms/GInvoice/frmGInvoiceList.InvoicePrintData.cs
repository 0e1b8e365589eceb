/*
 * Prints, texts and updates the invoices ticked in the list grid, and filters what can be typed
 * into the list's filter boxes. The print paths collect the IM_Id of each ticked row from column
 * 0. They call Delete_rpt_invoice(0), then insert report rows for each invoice, and finally either
 * send a report straight to the printer or open rptViewerCustomer, depending on chkPrintPreview.
 * For invoice printing, the copy types and report names chosen in frmInvoiceMultiTypeNew are kept
 * in the form fields itemType and ReportNameInvoice, and later steps index them in step. The SMS
 * button writes one CSV file per selected invoice, built from an INI template. Each method that
 * does work catches every exception, shows it and writes it to the exception log, so no exception
 * leaves the handler.
 */
#region U S E S
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ABM_6.Reports.Master;

using ABM6_Account;
using ABM6_Account.DataLayer;

using IxveRix;
using IxveRix.Defination;
using IxveRix.DataLayer;

using ABM6_Invoice;
using ABM6_Invoice.Defination;


using ABM6_Item;
using ABM6_Item.Defination;
#endregion

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceList : Form
    {
        /// <summary>
        /// Prints the ticked rows, hidden ones included. For "Invoice" it prints one report per
        /// entry of ReportNameInvoice, and passes the matching itemType entry as a second report
        /// parameter. This differs from Read_InvoiceData_ToPrintNew, which skips hidden rows,
        /// prints only the first report name and sets ExportFlag.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int IntCount;
                string BillType = "";
                string ReportName = "";
                List<long> InvId = new List<long>();

                DataGridViewRow DGVRow = new DataGridViewRow();

                // intRow is a form field that btnRCVD_Click also reads. Here it takes the index of
                // the grid's current row before any selection is checked.
                DGVRow = dataGridView1.CurrentRow;
                intRow = DGVRow.Index;


                IntCount = dataGridView1.Rows.Count;
                // Column 0 holds the tick. Convert.ToBoolean of a null cell value gives false, so
                // a row never ticked is skipped. Row visibility is not checked here.
                for (int i = 0; i < IntCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0,i].Value) == true)
                    {
                        // Ids are gathered in grid order, and the report rows are inserted in that
                        // same order below.
                        InvId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }

                int IntCount_InvId = InvId.Count;
                // An empty selection returns before the report rows are deleted, so the report
                // data from an earlier print is left in place.
                if (IntCount_InvId == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //========= Delete rpt data invoice key then entry Invoice Than read For Print ========//

                int del = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                //==================================================//
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                // The starting 'T' never reaches the insert, because each pass of the invoice loop
                // sets chkAdr to 'Y' or 'N' before it is used.
                char chkAdr = 'T';

                // Reads InvTypeOption from the DBSalesGInvoiceList section of the company INI,
                // defaulting to an empty string. Only "T" opens the copy-type dialog. With any
                // other value, itemType and ReportNameInvoice keep whatever the form fields
                // already held.
                BillType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (BillType.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew obj1 = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        // ShowDialog blocks until the dialog closes. If the dialog returns an
                        // empty item array, the print stops, but Delete_rpt_invoice(0) has already
                        // run by then.
                        obj1.ShowDialog();
                        itemType = obj1.item;
                        ReportNameInvoice = obj1.ReportNameInvoice;
                        if (itemType.Length == 0)
                        { return; }
                    }
                }
                else
                {
                    // For Challan, Transport and Packing Slip there is a single copy, and
                    // "Original" is passed as Originaldup to every insert.
                    Originaldup = "Original";
                }

                for (int i = 0; i < IntCount_InvId; i++)
                {
                    string withRate_flagNew = "";
                    long InvId1 = long.Parse(InvId[i].ToString());

                    // withRate_flagNew becomes "False" only for Challan or Packing Slip while
                    // chkwithRate is unticked. In every other case it is passed as an empty
                    // string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        { withRate_flagNew = "False"; }
                    }

                    if (ChkWithAddress.Checked == true)
                    { chkAdr = 'Y'; }
                    else { chkAdr = 'N'; }

                    // An invoice gets one insert per copy type. For example, 2 ticked invoices
                    // with itemType holding 2 entries make 4 inserts. Originaldup is left holding
                    // the last type.
                    if (PrintFlag == "Invoice")
                    {
                        for (int ii = 0; ii < itemType.Length; ii++)
                        {
                            Originaldup = itemType[ii].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvId1, Originaldup, withRate_flagNew, PrintFlag, chkAdr);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvId1, Originaldup, withRate_flagNew, PrintFlag, chkAdr);
                    }
                }

                // Always true here, because a zero count has already returned above.
                if (IntCount_InvId != 0)
                {
                    rptViewerCustomer RptViewer = new rptViewerCustomer();
                    RptViewer.ReportPath = Program.oGlobal.RptPath;
                    RptViewer.ParameterFieldCount = 3;

                    // Only slot 0, holding Program.oGlobal.MacId, is filled for these prints. The
                    // invoice branch also fills slot 1. The other slots stay null.
                    String[] strArray = new String[10];
                    strArray[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        RptViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            // chkPrintPreview unticked sends ChallanNew.rpt straight to the
                            // printer with 3 parameter fields and no viewer window.
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, strArray);//p
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            // In preview the viewer gets MacId as its first item and is shown
                            // without blocking.
                            RptViewer.item[0] = Program.oGlobal.MacId.ToString();
                            RptViewer.Show();
                        }

                    }
                    else if (PrintFlag == "Transport")
                    {
                        RptViewer.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, strArray);//p
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            RptViewer.item[0] = Program.oGlobal.MacId.ToString();
                            RptViewer.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        // Packing Slip uses the same ChallanNew.rpt as Challan. It differs only in
                        // the PrintFlag passed to the inserts and the parameter count of 2 on a
                        // direct print.
                        RptViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, strArray);//p
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            RptViewer.item[0] = Program.oGlobal.MacId.ToString();
                            RptViewer.Show();
                        }
                    }
                    else
                    {
                        // Walks ReportNameInvoice by index and reads itemType[i] at the same
                        // index, so itemType must have at least as many entries as
                        // ReportNameInvoice.
                        for (int i = 0; ReportNameInvoice.Length > i;i++)
                        {
                            // A fresh viewer for each report name gives every previewed report its
                            // own window. The viewer made before the loop is replaced.
                            RptViewer = new rptViewerCustomer();
                            RptViewer.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            RptViewer.ReportPath = Program.oGlobal.RptPath;
                            RptViewer.ParameterFieldCount = 3;

                            if (chkPrintPreview.Checked == false)
                            {
                                // strArray is reused across passes, so slot 1 is overwritten with
                                // the current copy type before each direct print.
                                strArray[0] = Program.oGlobal.MacId.ToString();
                                strArray[1] = itemType[i].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, strArray);//p
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                RptViewer.item[0] = Program.oGlobal.MacId.ToString();
                                RptViewer.item[1] = itemType[i].ToString();
                                RptViewer.Show();
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The message joins the form's Name, the method name taken by reflection, the
                // exception text and its source. It is shown and then logged, and execution
                // continues after the catch.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the visible ticked rows as one batch. All their report rows are inserted first,
        /// then a single report is printed or previewed over all of them.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int IntCount=dataGridView1.Rows.Count;
                string BillType = "";
                string ReportName = "";
                List<long> InvId = new List<long>();

                for (int i = 0; i < IntCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Rows hidden by the list's filtering are skipped even when ticked, so
                        // only what the user can see is printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        { InvId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString())); }
                    }
                }

                int IntCount_InvId = InvId.Count;
                if (IntCount_InvId == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //========= Delete rpt data invoice key then entry Invoice Than read For Print ========//

                int del = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                //==================================================//
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                // Like the other print path, this placeholder is replaced by 'Y' or 'N' in the
                // loop before any insert.
                char chkAdr = 'T';

                BillType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (BillType.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew obj1 = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        obj1.ShowDialog();
                        // The chosen copy types and report names are stored in form fields, so a
                        // later print with an InvTypeOption other than "T" reuses them.
                        itemType = obj1.item;
                        ReportNameInvoice = obj1.ReportNameInvoice;
                        if (itemType.Length == 0)
                        { return; }
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i < IntCount_InvId; i++)
                {
                    string withRate_flagNew = "";
                    long InvId1 = long.Parse(InvId[i].ToString());

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        { withRate_flagNew = "False"; }
                    }

                    if (ChkWithAddress.Checked == true)
                    { chkAdr = 'Y'; }
                    else { chkAdr = 'N'; }

                    // Each copy type produces its own set of report rows for the same invoice, so
                    // the single report below shows every copy.
                    if (PrintFlag == "Invoice")
                    {
                        for (int ii = 0; ii < itemType.Length; ii++)
                        {
                            Originaldup = itemType[ii].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvId1, Originaldup, withRate_flagNew, PrintFlag, chkAdr);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvId1, Originaldup, withRate_flagNew, PrintFlag, chkAdr);
                    }
                }

                // The viewer is created before the branch. It is only configured and shown when
                // there are selected invoices, which is always the case past the empty check.
                rptViewerCustomer RptViewer = new rptViewerCustomer();
                if (IntCount_InvId != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        RptViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        RptViewer.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        RptViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Only the first entry of ReportNameInvoice names the report. Other
                        // entries are ignored, and no copy type is passed as a second parameter.
                        RptViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    RptViewer.ReportPath = Program.oGlobal.RptPath;
                    RptViewer.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is read from the INI, defaulting to "F", and only for
                        // invoices. Challan, Transport and Packing Slip leave the viewer's
                        // ExportFlag as it is.
                        RptViewer.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }
                    String[] strArray = new String[10];
                    strArray[0] = Program.oGlobal.MacId.ToString();
                    // One print or one preview covers every selected invoice, because the report
                    // reads the rows inserted above for all of them.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, strArray);//p
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        RptViewer.item[0] = Program.oGlobal.MacId.ToString();
                        RptViewer.Show();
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
        /// <summary>
        /// Limits the amount-from filter box to a number with at most one decimal point, through
        /// KeyPressValidation.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The control is passed by ref because KeyPressValidation takes a ref TextBox. It
                // only reads t.Text and does not reassign it.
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
        /// Sets e.Handled to true to reject a key. Digits 0 to 9 (codes 48 to 57) and backspace
        /// (code 8) are always let through. A '.' is let through only while the text has none. For
        /// example, in "125" a '.' is accepted, and in "12.5" a second '.' is rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text holds a dot, only digits and backspace pass. The dot check covers
                // the whole text, not the caret position.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    { e.Handled = true; }
                    else { e.Handled = false; }
                }
                else
                {
                    // With no dot yet, one '.' is allowed alongside digits and backspace. Every
                    // other key is swallowed.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                    { e.Handled = true; }
                    else { e.Handled = false; }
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
        /// Refills the grid on every change to the transport text, so the list filters as the user
        /// types, one refill per keystroke.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            { Fill_InviceGridView(); }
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
        /// Writes one SMS file per ticked invoice. The ticked IM_Id values are joined into a comma
        /// list, the invoices and their accounts are read, and each template is filled in. Each
        /// file line is the account's Mobile1 number, a comma and the message.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int IntCount = dataGridView1.Rows.Count;
                string BillType = "";
                string ReportName = "";
                string Id = "";
                int cntId = 0;

                for (int i = 0; i < IntCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long AccId = 0;
                        AccId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Builds the list with a trailing comma. For example, ticked ids 5 and 9
                        // give "5,9," here.
                        Id = Id + AccId.ToString() + ",";
                        cntId++;
                    }
                }
                if (cntId > 0)
                {
                    // Drops the trailing comma, so "5,9," becomes "5,9". With nothing ticked, Id
                    // stays empty and no file is written.
                    Id = Id.Substring(0, Id.Length - 1);
                }
                else
                {
                    Id = "";
                }

                List<ABM6_Account.Account> AccData = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> InvData = new List<ABM6_Invoice.Defination.Invoice>();
                if (Id != "")
                {
                    // ReadAll_SelectedCustomerNum returns the invoices and fills AccData through
                    // ref. AccData[i] is read with InvData[i], so the two lists are expected to
                    // line up by index.
                    InvData = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccData,Id);
                    for (int i = 0; i < InvData.Count; i++)
                    {
                        // This built-in template is used only when the SMS1 key of the SMS section
                        // is absent from the company INI. The template is read again for each
                        // invoice.
                        string SMSNew = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        string SMSdtl = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMSNew);
                        // The mobile number followed by a comma starts each line, so the file
                        // holds the number and the message as two comma-separated fields.
                        string SMSContent = AccData[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        bool blnFlag = SMSdtl.Contains('@');

                        int ControlCount = 0;
                        // Each pass copies the text before the next '@' and then handles the
                        // placeholder that starts there. Placeholders end at the next space.
                        while (blnFlag == true)
                        {
                            string strVar = "";
                            int index = SMSdtl.IndexOf('@');
                            // Everything up to the '@' is literal message text and is copied as it
                            // stands.
                            strVar = SMSdtl.Substring(0, index);//This my Actual Message
                            SMSContent = SMSContent + strVar;
                            // SMSdtl now starts with '@', so the space search below can never find
                            // index 0.
                            SMSdtl = SMSdtl.Substring(index);

                            // index2 is -1 when no space remains, meaning the placeholder is the
                            // last word of the template.
                            int index2 = SMSdtl.IndexOf(' ');
                            if (index2 > 0)
                            {
                                strVar = SMSdtl.Substring(0, index2);
                                // Each placeholder found is replaced with a value and a trailing
                                // space. A placeholder name that matches none of these is copied
                                // into the message as it stands.
                                if (strVar == "@Invno")
                                {
                                    // Placeholder names are compared case-sensitively, so "@invno"
                                    // would not match here and falls to the copy-as-is branch.
                                    SMSContent = SMSContent + InvData[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMSdtl = SMSdtl.Substring(index2);
                                }
                                else if (strVar == "@Invdate")
                                {
                                    // The date is formatted with ToShortDateString, which follows
                                    // the machine's current culture.
                                    SMSContent = SMSContent + InvData[i].Date__IM_Date.ToShortDateString() + " ";
                                    SMSdtl = SMSdtl.Substring(index2);
                                }
                                else if (strVar == "@invamt")
                                {
                                    // The amount is written with its default ToString formatting,
                                    // without rounding or a currency sign.
                                    SMSContent = SMSContent + InvData[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSdtl = SMSdtl.Substring(index2);
                                }
                                else if (strVar == "@Cmpname")
                                {
                                    SMSContent = SMSContent + Program.CmpName.ToString() + " ";
                                    SMSdtl = SMSdtl.Substring(index2);
                                }
                                else
                                {
                                    SMSContent = SMSContent + strVar;
                                    SMSdtl = SMSdtl.Substring(index2);
                                }

                                // @Cmpname as the whole remaining template, that is, the last word
                                // with nothing after it, is also handled here. Clearing SMSdtl
                                // ends the loop.
                                if (SMSdtl == "@Cmpname")
                                {
                                    // Clearing SMSdtl also makes the Contains check below false,
                                    // so nothing further is appended.
                                    SMSdtl = "";
                                    SMSContent = SMSContent + Program.CmpName.ToString(); 
                                }
                            }
                            else
                            {
                                // No space is left, so the remainder is a single word. Only
                                // @Cmpname is substituted here; any other word is copied into the
                                // message as it stands.
                                if (SMSdtl == "@Cmpname")
                                {
                                    // For example, with the template "Due @Cmpname", the text "Due
                                    // " is copied first, then SMSdtl is "@Cmpname" with no space,
                                    // so the company name is appended and the loop ends.
                                    SMSdtl = "";
                                    SMSContent = SMSContent + Program.CmpName.ToString(); 
                                }
                                else
                                {
                                    // Any other final word is copied unchanged, placeholder or
                                    // not, and the loop ends.
                                    SMSContent = SMSContent + SMSdtl;
                                    SMSdtl = "";
                                }
                            }
                            // The loop runs again only while an '@' is left in the unconsumed
                            // template.
                            blnFlag = SMSdtl.Contains('@');


                        } 

                        // Appends whatever follows the last placeholder. For example, with "Bill
                        // @Invno due", the text " due" is added here after the invoice number.
                        SMSContent = SMSContent + SMSdtl;
                        string SysPath = System.AppDomain.CurrentDomain.BaseDirectory;
                        // The SMS folder under the application's base directory is created when
                        // missing. The Outbox folder is created only in that same branch, and the
                        // file below goes into SMS itself.
                        if (!System.IO.Directory.Exists(SysPath + "\\SMS"))
                        {

                            System.IO.Directory.CreateDirectory(SysPath + "\\SMS");

                            if (!System.IO.Directory.Exists(SysPath + "\\SMS\\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(SysPath + "\\SMS\\Outbox");
                            }
                        }
                        // The stamp is the year, two-digit month and day, an underscore, then
                        // two-digit hour, minute and second. DateTime.Now is read several times,
                        // so the parts come from separate readings.
                        string timepart = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        // Two invoices with the same InvNo written within the same second get the
                        // same path, and FileMode.Create makes the later file replace the earlier
                        // one.
                        string path = @SysPath + "SMS\\" + Program.CmpCode.ToString() + "_" + timepart + "_" + InvData[i].InvNo__IM_InvNo + ".csv";

                        // FileMode.Create makes a new file or truncates an existing one, and write
                        // access is all that is asked for.
                        System.IO.FileStream myFileC = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter TW = new System.IO.StreamWriter(myFileC);

                        TW.WriteLine(SMSContent);

                        // Close flushes the writer and closes the underlying FileStream, so the
                        // file is complete before the next invoice is written.
                        TW.Close();
                    }
                    // Shown once after every file is written, and only when at least one invoice
                    // was ticked.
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

        /// <summary>
        /// Lets through only digits and backspace, so the payment-days box holds a whole number
        /// with no sign or decimal point.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                { e.Handled = true; }
                else { e.Handled = false; }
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

        /// <summary>
        /// Any key reaches the grid unchanged. The try block holds no code.
        /// </summary>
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

        /// <summary>
        /// The grid refills only while the form field FilterFlag is "T". With any other value,
        /// changing this combo does not requery.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same FilterFlag gate as the cash/credit combo.
        /// </summary>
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks one invoice and passes its IM_RcvdChallan grid value, with its id, to
        /// Update_challan_RcvdFlag, then reloads the grid. With CurrentRowFlag "T", the invoice
        /// must be the only ticked row. Otherwise it is the current row.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int TotalSelect = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices reports the tick count and sets GvId through ref.
                    Get_Selected_Invoices(ref TotalSelect, ref GvId);
                    // Zero ticks or more than one tick both fail. All ticks are then cleared and
                    // focus returns to the current row's tick cell.
                    if (TotalSelect > 1 || TotalSelect == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        if (dataGridView1.CurrentRow != null) dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    { return; }
                    // The grid's last row, at index Rows.Count - 1, is refused, and nothing is
                    // updated for it.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; }

                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                // intRow is set here only in the current-row branch. With CurrentRowFlag "T", the
                // value is read from whatever row intRow already held.
                string RcvdChallan = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdChallan);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                // GvId is reset to 0 after the update, so a later action does not reuse this
                // invoice id.
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits, backspace and a single '-'. For example, "10-" rejects a second '-' but
        /// still accepts digits.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains('-'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    { e.Handled = true; }
                    else { e.Handled = false; }
                }
                else
                {

                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '-')
                    { e.Handled = true; }
                    else { e.Handled = false; }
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
        /// Allows digits, backspace and '.', with no limit on how many dots. KeyPressValidation, by
        /// contrast, allows only one.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                { e.Handled = true; }
                else { e.Handled = false; }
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
        /// Opens frmAgentcommNew for the ticked invoices once an agent filter is set and every
        /// ticked record is paid.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow DGVRow = new DataGridViewRow();

                DGVRow = dataGridView1.CurrentRow;
                // intRow follows the current row; with no current row (nothing listed) it stays
                // as it is and the checks below ask for an agent and a record.
                if (DGVRow != null)
                    intRow = DGVRow.Index;

                // A SelId of 0 on alstagent means no agent is chosen. The handler then stops and
                // moves focus to the agent list.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                string reportName = "";
                string Challanids = "";
                int noselect = 0;
                bool flgFalseInvoice = false;
                // Get_Selected_PaidInvoices returns the ids as a string, sets noselect to the tick
                // count and sets flgFalseInvoice when a ticked record is not paid.
                Challanids = Get_Selected_PaidInvoices(ref noselect, ref flgFalseInvoice);
                int ChallanLength = Challanids.Length;
                if (noselect > 0)
                {
                    // One unpaid record blocks the whole batch. Nothing is opened until the
                    // selection is all paid.
                    if (flgFalseInvoice == true)
                    {
                        MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        DialogResult Dresult = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (Dresult)
                        {
                            case DialogResult.Yes:
                                // UpdateAFlag is set to "F" before the commission form opens.
                                UpdateAFlag = "F";
                                Forms.Invoice.frmAgentcommNew obj = new Forms.Invoice.frmAgentcommNew();
                                obj.DirectFlag = "T";
                                obj.strChallanId = Challanids;
                                obj.AgentId =alstagent.SelId;
                                // The commission form joins the same MDI parent and is shown
                                // without blocking. This handler returns while that form stays
                                // open.
                                obj.MdiParent = this.MdiParent;
                                obj.Show();
                                break;
                            case DialogResult.No:
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
        /// Prints InvoiceListDetail.rpt for the ticked rows after deleting and refilling the report
        /// detail rows, then clears every tick.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int IntCount = dataGridView1.Rows.Count;
                string ReportName = "";
                List<long> InvId = new List<long>();

                DataGridViewRow DGVRow = new DataGridViewRow();

                DGVRow = dataGridView1.CurrentRow;
                intRow = DGVRow.Index;
                string selIds = "";
                int noselect = 0;
                for (int i = 0; i < IntCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Only visible ticked rows are checked, and a null cell in column 5 is
                        // skipped before ToString.
                        if (dataGridView1.Rows[i].Visible == true && (dataGridView1[5, i].Value != null))
                        {
                            // Any visible ticked row whose column 5 reads "reference" cancels the
                            // whole print, before the report rows are touched.
                            if (dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                // This overload returns the selected ids as a string and sets noselect to their
                // count.
                selIds = Get_Selected_Invoices(ref noselect);
                if (noselect <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //========= Delete rpt data invoice key then entry Invoice Than read For Print ========//

                int del = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Fills the report detail rows from the id string. del is reused only to hold the
                // call's result.
                del = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(selIds);
                //==================================================//

                rptViewerCustomer RptViewer = new rptViewerCustomer();

                {
                    RptViewer.ReportName = "InvoiceListDetail.rpt";
                    ReportName = "InvoiceListDetail.rpt";
                }

                RptViewer.ReportPath = Program.oGlobal.RptPath;
                RptViewer.ParameterFieldCount = 3;


                String[] strArray = new String[10];
                strArray[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    // Direct print passes MacId as the first of 3 parameter fields, the same way
                    // the other print paths do.
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, strArray);//p
                }
                else if (chkPrintPreview.Checked == true)
                {
                    RptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    RptViewer.Show();
                }
                // After a print or preview, every tick and chkSelectAll are cleared, so the next
                // action starts from an empty selection.
                int IntCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < IntCount1; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
