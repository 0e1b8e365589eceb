/*
 * Prints the invoices ticked in the grid's first column, writes a reminder text per ticked invoice
 * to CSV files, marks a challan received, and updates or generates agent commission for ticked
 * rows; several handlers also limit which keys text boxes accept. Both print methods follow one
 * order: collect IM_Id values from ticked rows, call Delete_rpt_invoice, insert report rows per
 * invoice through InsertData_FromInvoice_ToRptInvoice, then either print a Crystal report directly
 * or open an rptViewerCustomer preview, as chkPrintPreview decides. Copy types and report names
 * picked in frmInvoiceMultiTypeNew are kept in the form fields itemType and ReportNameInvoice.
 * Originaldup, intRow and GvId are also fields shared with the rest of the form. Every handler
 * reports errors the same way: a message built from the form name, method name, exception text and
 * source is shown and then written to the exception log.
 */
using ObbeNix;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ABM_6.Forms.Invoice;
using System.IO;
using ABM6_Account;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceTMTList : Form
    {
        /// <summary>
        /// Prints every ticked row, whether or not the row is visible. For Invoice it opens one
        /// report per entry in ReportNameInvoice and passes the matching itemType entry as the
        /// second parameter; Challan, Transport and Packing Slip each print one fixed report. Any
        /// other PrintFlag value takes the Invoice path when the report is chosen, but its rows are
        /// staged with Originaldup set to "Original".
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int j = dataGridView1.Rows.Count; String cashsale = ""; String rptname = "";
                System.Collections.Generic.List<long> id = new System.Collections.Generic.List<long>();
                DataGridViewRow row = new DataGridViewRow();
                // CurrentRow is read only to store its index in intRow; if no row is current,
                // row.Index throws and the catch block below reports it.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                int count = 0;

                // Column 0 holds the tick box; Convert.ToBoolean turns a null cell into false, so
                // unticked and never-touched rows are both skipped.
                for (int k = 0; k < j; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        // A ticked row whose IM_Id cell is null or not a number makes this line
                        // throw, which ends the whole print in the catch block before any delete
                        // or insert call.
                        id.Add(long.Parse(dataGridView1["IM_Id", k].Value.ToString()));
                    }
                }
                int noofinv = id.Count;
                // With nothing ticked the method returns before any delete or insert call is made.
                if (noofinv == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The delete call runs once, before any insert in this method, so the rows added
                // in the loop below come after it.
                int z = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char Address = 'T';
                // Only the value "T" under InvTypeOption opens the copy-type dialog. With any
                // other value, an Invoice print uses whatever itemType and ReportNameInvoice
                // already hold, because in this file those fields are assigned only in the dialog
                // branch.
                cashsale = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (cashsale.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objFrm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        // ShowDialog blocks until the dialog closes, so item and ReportNameInvoice
                        // are read after the user's choice. An empty item array ends the print,
                        // but this return comes after Delete_rpt_invoice has already run.
                        objFrm.ShowDialog();
                        itemType = objFrm.item;
                        ReportNameInvoice = objFrm.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Non-invoice prints stage every invoice with the single copy label
                    // "Original".
                    Originaldup = "Original";
                }

                for (int i = 0; i < noofinv; i++)
                {
                    // withrate stays empty unless a Challan or Packing Slip is printed with
                    // chkwithRate unticked, so "False" is the only non-empty value ever passed.
                    string withrate = ""; int s;
                    long im_id = long.Parse(id[i].ToString());

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            withrate = "False";
                        }
                    }

                    // Address follows ChkWithAddress for each invoice; the initial 'T' is always
                    // replaced before the first insert, so only 'Y' or 'N' reach the data layer.
                    if (ChkWithAddress.Checked == true)
                    {
                        Address = 'Y';
                    }
                    else
                    {
                        Address = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // One insert per copy type per invoice: with itemType
                        // {"Original","Duplicate"} and three ticked invoices, the data layer is
                        // called six times. Afterwards Originaldup holds the last copy type.
                        for (s = 0; s < itemType.Length; s++)
                        {
                            Originaldup = itemType[s].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(im_id, Originaldup, withrate, PrintFlag, Address);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(im_id, Originaldup, withrate, PrintFlag, Address);
                    }
                }
                if (noofinv != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer objrptviewerinv = new ABM_6.Reports.Master.rptViewerCustomer();
                    objrptviewerinv.ReportPath = Program.oGlobal.RptPath;
                    objrptviewerinv.ParameterFieldCount = 3;
                    // Only element 0 is filled here; the Invoice branch also fills element 1, and
                    // the rest stay null. The count passed to MyDirect_PrintToPrinter is 3, except
                    // for Packing Slip, which passes 2.
                    String[] myParameterFields = new String[10];  /// Parameter of crystal report    
                    myParameterFields[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        objrptviewerinv.ReportName = "ChallanNew.rpt";
                        rptname = "ChallanNew.rpt";
                        // With chkPrintPreview unticked the report goes straight to the printer
                        // through the static MyDirect_PrintToPrinter; with it ticked the viewer
                        // gets the same first parameter through item[0] and Show is called.
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptname, Program.oGlobal.RptPath, 3, myParameterFields);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            objrptviewerinv.item[0] = Program.oGlobal.MacId.ToString();
                            objrptviewerinv.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objrptviewerinv.ReportName = "Transport.rpt";
                        rptname = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptname, Program.oGlobal.RptPath, 3, myParameterFields);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            objrptviewerinv.item[0] = Program.oGlobal.MacId.ToString();
                            objrptviewerinv.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        // Packing Slip uses the same ChallanNew.rpt as Challan; what differs is
                        // the withrate flag staged above and the parameter count of 2 on direct
                        // print.
                        objrptviewerinv.ReportName = "ChallanNew.rpt";
                        rptname = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptname, Program.oGlobal.RptPath, 2, myParameterFields);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            objrptviewerinv.item[0] = Program.oGlobal.MacId.ToString();
                            objrptviewerinv.Show();
                        }
                    }
                    else
                    {
                        // One report per entry in ReportNameInvoice, each with a new viewer. Index
                        // g reads both ReportNameInvoice and itemType, so the arrays are taken as
                        // pairs and itemType needs at least as many entries: names {"InvA","InvB"}
                        // with types {"Original","Duplicate"} print InvA.rpt with "Original" and
                        // InvB.rpt with "Duplicate".
                        for (int g = 0; g < ReportNameInvoice.Length; g++)
                        {
                            objrptviewerinv = new ABM_6.Reports.Master.rptViewerCustomer();
                            objrptviewerinv.ReportName = ReportNameInvoice[g].ToString() + ".rpt";
                            rptname = ReportNameInvoice[g].ToString() + ".rpt";
                            objrptviewerinv.ReportPath = Program.oGlobal.RptPath;
                            objrptviewerinv.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {
                                // myParameterFields is reused across iterations; element 1 is
                                // overwritten each time, so each report gets its own copy type.
                                myParameterFields[0] = Program.oGlobal.MacId.ToString();
                                myParameterFields[1] = itemType[g].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptname, Program.oGlobal.RptPath, 3, myParameterFields);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                // In preview mode each report gets its own viewer, so several
                                // viewers can be open at once.
                                objrptviewerinv.item[0] = Program.oGlobal.MacId.ToString();
                                objrptviewerinv.item[1] = itemType[g].ToString();
                                objrptviewerinv.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the method lands here. The message is shown and logged, and the
                // method returns without rethrowing, so partly staged rows stay as they are.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Differs from Read_InvoiceData_ToPrintNew1 in three ways. Only ticked rows that are
        /// visible are taken. A single report is printed; for Invoice it is the first entry of
        /// ReportNameInvoice, and no copy type is passed as a parameter. Invoice prints read an
        /// ExportFlag from the INI file. intRow is not touched here.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int j = dataGridView1.Rows.Count; String cashsale = ""; String rptname = "";
                System.Collections.Generic.List<long> id = new System.Collections.Generic.List<long>();

                for (int k = 0; k < j; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        // Rows hidden in the grid are left out even when ticked, so the print
                        // covers only rows the user can see.
                        if (dataGridView1.Rows[k].Visible)
                        {
                            id.Add(long.Parse(dataGridView1["IM_Id", k].Value.ToString()));
                        }
                    }
                }
                int noofinv = id.Count;
                if (noofinv == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int z = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char Address = 'T';
                cashsale = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // Same copy-type dialog and early return on an empty choice as in
                    // Read_InvoiceData_ToPrintNew1.
                    if (cashsale.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objFrm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        objFrm.ShowDialog();
                        itemType = objFrm.item;
                        ReportNameInvoice = objFrm.ReportNameInvoice;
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

                for (int i = 0; i < noofinv; i++)
                {
                    string withrate = ""; int s;
                    long im_id = long.Parse(id[i].ToString());

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            withrate = "False";
                        }
                    }

                    if (ChkWithAddress.Checked == true)
                    {
                        Address = 'Y';
                    }
                    else
                    {
                        Address = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Each copy type still gets its own staged rows here, even though only one
                        // report file is opened below.
                        for (s = 0; s < itemType.Length; s++)
                        {
                            Originaldup = itemType[s].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(im_id, Originaldup, withrate, PrintFlag, Address);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(im_id, Originaldup, withrate, PrintFlag, Address);
                    }
                }
                // One viewer serves every PrintFlag; only its ReportName differs between branches,
                // and path, parameter count and first parameter are set once after them.
                ABM_6.Reports.Master.rptViewerCustomer objrptviewerinv = new ABM_6.Reports.Master.rptViewerCustomer();
                if (noofinv != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        objrptviewerinv.ReportName = "ChallanNew.rpt";
                        rptname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objrptviewerinv.ReportName = "Transport.rpt";
                        rptname = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objrptviewerinv.ReportName = "ChallanNew.rpt";
                        rptname = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Only the first chosen report name is printed; rows for every copy type
                        // were staged above, and the report receives only the first parameter.
                        objrptviewerinv.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        rptname = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    objrptviewerinv.ReportPath = Program.oGlobal.RptPath;
                    objrptviewerinv.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is read only for Invoice, with "F" as the INI default; other
                        // print types leave the viewer's ExportFlag as it is.
                        objrptviewerinv.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }
                    String[] myParameterFields = new String[10];                  /// Parameter of crystal report    
                    myParameterFields[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        // Unlike Read_InvoiceData_ToPrintNew1, the parameter count here is 3 for
                        // every print type, Packing Slip included.
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptname, Program.oGlobal.RptPath, 3, myParameterFields);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        objrptviewerinv.item[0] = Program.oGlobal.MacId.ToString();
                        objrptviewerinv.Show();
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
        /// Both amount boxes share KeyPressValidation, so they accept the same keys.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (System.Exception ex)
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
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Accepts digits (48 to 57) and backspace (8) at all times, and a dot (46) only while the
        /// box has none. Typing a dot into "12" gives "12.", but a second dot on "12.5" is
        /// rejected. The check looks at the whole Text, so a dot is refused even when the existing
        /// dot is selected and about to be replaced. Setting e.Handled to true drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each change to the transport box reloads the grid, so every keystroke triggers a fresh
        /// Fill_InviceGridView.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (System.Exception ex)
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
        /// Builds one reminder text per ticked invoice and writes each to its own CSV file; the
        /// shown code only writes files. Rows are taken when ticked, whether visible or not.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            int j = dataGridView1.Rows.Count; string invid = "";
            int c = 0; long im_id;
            List<ABM6_Account.Account> lstacc; List<ABM6_Invoice.Defination.Invoice> lstinv;
            string smsText = "", FinalMsg, Msg; bool Flag; int len, i; String Message1; string m1;
            FileStream oFilestream; StreamWriter oStreamWriter; string fn_msg, Path;

            try
            {
                for (int f = 0; f < j; f++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, f].Value))
                    {
                        im_id = 0;
                        im_id = long.Parse(dataGridView1["IM_Id", f].Value.ToString());
                        // Ids collect as a comma list: ticked ids 5 and 9 give "5,9,", and the
                        // trailing comma is cut below, leaving "5,9".
                        invid = invid + im_id.ToString() + ",";
                        c += 1;
                    }
                }
                if (c > 0)
                {
                    invid = invid.Substring(0, (invid.Length - 1));
                }
                else
                {
                    invid = "";
                }

                lstacc = new System.Collections.Generic.List<ABM6_Account.Account>();
                lstinv = new System.Collections.Generic.List<ABM6_Invoice.Defination.Invoice>();
                // With no ticked row the method ends silently, without the success message.
                if (invid != "")
                {
                    // The call returns invoices and fills lstacc through ref. lstacc[k] is paired
                    // with lstinv[k] by index, so both lists must come back in the same order and
                    // length.
                    lstinv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstacc, invid);
                    for (int k = 0; k < lstinv.Count; k++)
                    {
                        smsText = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The built-in template is passed as INIRead's default. It is read again
                        // for each invoice because FinalMsg is consumed while that invoice's
                        // message is built.
                        FinalMsg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", smsText);
                        // Each line starts with the account's first mobile number and a comma, so
                        // the file holds number,text.
                        Msg = lstacc[k].AccDetails.Mobile1__AD_Mobile1 + ",";
                        Flag = FinalMsg.Contains("@");
                        if (!Flag) Msg += FinalMsg;
                        len = 0;
                        // Walks the template one placeholder at a time: text before the '@' is
                        // copied, then the token runs up to the next space. @Invno, @Invdate and
                        // @invamt are replaced by the invoice's values, with case-sensitive
                        // matching; any other token is copied as typed.
                        while (Flag == true)
                        {
                            Message1 = "";

                            // The loop is entered only while an '@' remains, so IndexOf never
                            // returns -1 here.
                            len = FinalMsg.IndexOf('@');
                            Message1 = FinalMsg.Substring(0, len);
                            Msg += Message1;
                            FinalMsg = FinalMsg.Substring(len);
                            // FinalMsg starts with '@' here, so i is never 0. A positive i means a
                            // space follows the token, and -1 means the token ends the text.
                            i = FinalMsg.IndexOf(" ");
                            if (i > 0)
                            {
                                Message1 = FinalMsg.Substring(0, i);
                                if (Message1 == "@Invno")
                                {
                                    // The value gets a trailing space, and FinalMsg keeps the
                                    // space that followed the token. With the default template and
                                    // invoice number 123, Msg gains "Your bill no " then "123 ",
                                    // and the next pass adds " dated ", so two spaces separate the
                                    // value from the following text.
                                    Msg = Msg + lstinv[k].InvoiceNumber__IM_InvoiceNo + " ";
                                    FinalMsg = FinalMsg.Substring(i);
                                }
                                else if (Message1 == "@Invdate")
                                {
                                    Msg = Msg + lstinv[k].Date__IM_Date.ToShortDateString() + " ";
                                    FinalMsg = FinalMsg.Substring(i);
                                }
                                else if (Message1 == "@invamt")
                                {
                                    Msg = Msg + lstinv[k].BillAmt__IM_BillAmt + " ";
                                    FinalMsg = FinalMsg.Substring(i);
                                }
                                else
                                {
                                    // An unrecognised token is copied without the extra space; the
                                    // space after it stays at the front of FinalMsg and is copied
                                    // on the next pass.
                                    Msg = Msg + Message1;
                                    FinalMsg = FinalMsg.Substring(i);
                                }
                                if (FinalMsg == "@Cmpname")
                                {
                                    FinalMsg = "";
                                    Msg = Msg + Program.CmpName;
                                }
                            }
                            else
                            {
                                // The last token is substituted only when it is exactly @Cmpname;
                                // any other final token, @Invno, @Invdate or @invamt included, is
                                // copied literally. With the default template, once @invamt is
                                // replaced the next pass sees " is Due @Cmpname", copies " is Due
                                // ", finds no space after the token and appends Program.CmpName.
                                if (FinalMsg == "@Cmpname")
                                {
                                    FinalMsg = "";
                                    Msg = Msg + Program.CmpName;
                                }
                                else
                                {
                                    Msg = Msg + FinalMsg;
                                    FinalMsg = "";
                                }
                            }
                            // The loop stops as soon as FinalMsg holds no '@'; Msg is then written
                            // as it stands.
                            Flag = FinalMsg.Contains("@");
                        }

                        Path = AppDomain.CurrentDomain.BaseDirectory;
                        // The SMS folder is created under the application base directory if it is
                        // missing. Outbox is created only together with a new SMS folder, and the
                        // files below go into SMS itself.
                        if (!Directory.Exists(Path + "\\SMS"))
                        {
                            Directory.CreateDirectory(Path + "\\SMS");
                            if (!Directory.Exists(Path + "\\SMS" + "\\Outbox"))
                            {
                                Directory.CreateDirectory(Path + "\\SMS\\Outbox");
                            }
                        }
                        // The timestamp is in the form yyyyMMdd_HHmmss, for example
                        // 20240105_093007, all parts from one reading of the clock. Files made in
                        // the same second differ only by invoice number.
                        DateTime dtNow = DateTime.Now;
                        m1 = dtNow.Date.Year + dtNow.Date.Month.ToString("00") + dtNow.Date.Day.ToString("00") + "_" + dtNow.Hour.ToString("00") + dtNow.Minute.ToString("00") + dtNow.Second.ToString("00");

                        // File names follow CmpCode_timestamp_InvNo.csv, using the invoice's
                        // InvNo__IM_InvNo; FileMode.Create overwrites a file with the same name.
                        fn_msg = Path + "SMS\\" + Program.CmpCode + "_" + m1 + "_" + lstinv[k].InvNo__IM_InvNo + ".csv";
                        oFilestream = new FileStream(fn_msg, FileMode.Create, FileAccess.Write);
                        oStreamWriter = new StreamWriter(oFilestream);
                        oStreamWriter.WriteLine(Msg);
                        // Close flushes the text and closes the underlying FileStream. An
                        // exception on a later invoice leaves the files already written in place.
                        oStreamWriter.Close();
                    }
                    // Shown once, after all invoices have been written.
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
                // Payment days take digits and backspace only, so neither a sign nor a decimal
                // point can be typed.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (System.Exception ex)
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
                // The grid is reloaded only while FilterFlag is "T"; with any other value the
                // selection change has no effect.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }
            catch (System.Exception ex)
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
                // Same FilterFlag gate as cmbCashCredit_SelectedIndexChanged.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Needs exactly one target invoice. With CurrentRowFlag "T" the target is the single
        /// ticked row found by Get_Selected_Invoices; otherwise it is the current row, and the
        /// grid's last row is ignored.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int c = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref c, ref GvId);
                    // Zero or several ticked rows clear every tick and put the focus back on the
                    // current row's tick cell before returning.
                    if (c > 1 || c == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int k = 0; k < dataGridView1.Rows.Count; k++)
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
                    else
                    {
                        // The last row index is excluded, so the button does nothing while the
                        // cursor is on that row.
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
                }

                // In the ticked-row mode intRow is not assigned in this method, so the flag is
                // read from the row intRow already points to, while GvId comes from
                // Get_Selected_Invoices. The grid is refreshed after the update, and GvId is then
                // reset to 0.
                string RcvdFlag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdFlag);
                MessageBox.Show("Record Update Successfully");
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
                // Invoice numbers accept digits, backspace and one hyphen (45), checked the same
                // way KeyPressValidation checks the dot: "12" accepts '-', but "12-3" refuses a
                // second one.
                if (txtInvoiceNo.Text.Contains('-'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 45)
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
                // The tooltip text is set again on every hover; SetToolTip replaces the previous
                // text for the same control.
                this.DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the percentage in txtAgnetCommPer to every invoice Get_Selected_Invoices
        /// reports, after a Yes/No confirmation. CurrentRow is read before any check, so with no
        /// current row row.Index throws and the catch block reports it.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string sinvid = "";
                int selInvcounr = 0;
                sinvid = Get_Selected_Invoices(ref selInvcounr);
                if (selInvcounr <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                System.Windows.Forms.DialogResult result;
                result = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result)
                {
                    case System.Windows.Forms.DialogResult.Yes: double per = 0;
                        per = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(sinvid, per);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // The grid is updated in place rather than reloaded: ticked, visible rows
                        // get the new percentage in IM_AgentCommPer. The loop bound Count - 1
                        // leaves the last row out.
                        for (int k = 0; k < dataGridView1.Rows.Count - 1; k++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, k].Value))
                            {
                                if (dataGridView1.Rows[k].Visible)
                                {
                                    dataGridView1["IM_AgentCommPer", k].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // The box is reset to "0", which passes the empty-text check on the next
                        // click.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case System.Windows.Forms.DialogResult.No: break;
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
                // Accepts digits, backspace and the dot; unlike KeyPressValidation it allows more
                // than one dot.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
        /// Needs an agent chosen in alstagent (SelId not 0) and at least one selected invoice from
        /// Get_Selected_PaidInvoices. When that call sets special to true, the method stops with
        /// the 'only Paid records' message. The count check comes first, so an empty selection
        /// reports that message instead.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }

                string sinvid = "";
                int selInvcounr = 0; bool special = false;
                sinvid = Get_Selected_PaidInvoices(ref selInvcounr, ref special);
                int length = sinvid.Length;
                if (selInvcounr <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (special == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult result;
                result = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result)
                {
                    // On Yes, UpdateAFlag is set to "F" and frmAgentcommNew opens as an MDI child
                    // with DirectFlag "T", the selected id string and the agent id. Show returns
                    // at once, so this handler finishes while that form stays open.
                    case DialogResult.Yes: 
                        UpdateAFlag = "F";
                        ABM_6.Forms.Invoice.frmAgentcommNew objcomm = new ABM_6.Forms.Invoice.frmAgentcommNew();
                        objcomm.DirectFlag = "T";
                        objcomm.strChallanId = sinvid;
                        objcomm.AgentId = alstagent.SelId;
                        objcomm.MdiParent = this.MdiParent;
                        objcomm.Show();
                        
                        break;
                    case DialogResult.No: break;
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
}//End Namespace
