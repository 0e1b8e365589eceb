/*
 * Handles the filtering, printing and SMS actions of the sales invoice list form, working on the
 * checked rows of dataGridView1. Changes to the filter boxes and combos refill the grid through
 * Fill_InviceGridView. The print routines take the auto numbers from column 2 of the checked rows,
 * call Delete_rpt_invoice(0) and then insert report rows through
 * InsertData_FromInvoice_ToRptInvoice. They then send a Crystal-style .rpt report straight to the
 * printer or show it in rptViewerCustomer, with the machine id as the first parameter. The SMS
 * button writes one CSV file per selected invoice from an INI template, and the received button
 * writes a flag for each checked row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using ClassLibrary1;
using Weldano;
using ABM6_Item;
using ABM6_Account;
using IxveRix;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM_6.Reports.Master;
using ABM_6.MDI;
using SyncModels;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSELRELIAList : Form
    {
        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refills the grid and then recomputes the bill total, in that order, on each change of
        /// the city text. The transport box below only refills the grid and does not recompute the
        /// total.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
                Calculate_BillTotal();
            }
            catch (Exception exc)
            {
                // The logged text has the form Err ~ <form name> ~ <method>() : <error> Source :
                // <source>, so each log line names both the form and the handler that failed.
                // Every handler in this file builds it the same way, shows it in a message box and
                // then writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key pressed in the city box opens the modal list picker loaded with keyword group
        /// 2. After the picker closes, its choice replaces the city text and focus moves on to the
        /// next control.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem item = new AmisysItem();
                frmList frmList1 = new frmList();
                frmList1.strKeyCode = "City";
                frmList1.Text = "City";
                frmList1.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z, and KeyCode.ToString() gives
                // that single letter. For example, pressing K sets InputText to "K". Any other
                // key, such as an arrow or Tab, opens the picker with no input text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList1.InputText = e.KeyCode.ToString();
                }

                List<Keyword> myKeyList = new List<Keyword>();
                // Group 2 matches the intKeyNo set above. Each keyword becomes an AmisysItem built
                // from its key value and its group number.
                myKeyList = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> m = new List<AmisysItem>();
                for (int i = 0; i < myKeyList.Count; i++)
                {
                    m.Add(new AmisysItem(myKeyList[i].KeyValue__Z_KeyValue, myKeyList[i].GrpNo__Z_GrpNo));
                }

                frmList1.Myitems = m;
                // The picker is placed relative to the gbWork group box, 710 pixels to the right
                // and 30 pixels above its location, and is sized 300 by 350 pixels.
                frmList1.X_Axis = gbWork.Location.X + 710;
                frmList1.Y_Axis = gbWork.Location.Y - 30;
                frmList1.W_Width = 300;
                frmList1.H_Height = 350;
                frmList1.ShowDialog();
                // SelItem is read only after the modal dialog has closed. When the chosen text
                // differs from the current text, assigning it raises txtCity_TextChanged, which
                // refills the grid and the total.
                item = frmList1.SelItem;
                txtCity.Text = item.Text;
                // Sending Tab moves focus to the next control in tab order once a city has been
                // chosen.
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Prints the checked invoices with the "Invoice" flag, then clears the Select All box and
        /// the check box of every row. The next print therefore starts with no selection.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int noOfRec = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int ctr = 0; ctr < noOfRec; ctr++)
                {
                    // Writing 0 unchecks the row, because the print routines read column 0 with
                    // Convert.ToBoolean and 0 converts to false.
                    dataGridView1[0, ctr].Value = 0;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Print routine that stores the current row index in intRow and collects checked rows
        /// whether they are visible or not. For invoices it ends by printing or previewing one
        /// report per entry in ReportNameInvoice, and passes the matching copy type as the second
        /// report parameter. Read_InvoiceData_ToPrintNew, further down, uses only the first report
        /// name and skips hidden rows.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int RecNo = dataGridView1.Rows.Count;
                string InvTypeOption = "";
                string reportname = "";
                List<long> autono = new List<long>();
                DataGridViewRow lastrow = new DataGridViewRow();
                lastrow = dataGridView1.CurrentRow;
                // When the grid has no current row, lastrow is null and the routine goes to the
                // catch block before any report data is touched.
                intRow = lastrow.Index;

                for (int i = 0; i < RecNo; i++)
                {
                    // Column 0 holds the check box and column 2 holds the invoice auto number,
                    // which must parse as a 64-bit integer.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        autono.Add(Int64.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                }

                int SelCount = autono.Count;

                // When nothing is checked, the routine warns and returns before Delete_rpt_invoice
                // runs, so the report data from an earlier print is left as it was.
                if (SelCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // This delete runs once, ahead of every insert made by this call. The report that
                // opens at the end is built from what the inserts below add.
                int DelReportData = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice Invclass = new ABM6_Invoice.Defination.Invoice();

                // _Withadd starts as 'T' and changes to 'Y' or 'N' only when one of the two
                // address option buttons is checked. When neither is checked, 'T' is the value
                // passed to each insert.
                char _Withadd = 'T';

                //**************************************************************************
                // Invoice print popup.

                InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                // InvTypeOption = T/F.
                if (PrintFlag == "Invoice")
                {
                    // InvTypeOption comes from the SalesInvoiceList section of the company INI.
                    // Only "T" opens the multi-type dialog. Any other value, including the empty
                    // default, uses the single type selected in cmbInvoiceType.
                    if (InvTypeOption.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
                        frm.ShowDialog();
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;
                        // An empty array from the dialog means no copy type was chosen, so the
                        // print stops here. Delete_rpt_invoice(0) has already run by this point.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // In this branch the single type from the combo becomes itemType and
                        // ReportNameInvoice for the insert loop and report below.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        reportname = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        // One-element arrays let the per-type insert loop and the per-report print
                        // loop below serve both branches. For example, a combo item with Text
                        // "Original" and Text2 "InvA" gives itemType {"Original"} and the report
                        // name InvA.rpt.
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }
                }
                else
                {
                    // Challan, Transport and Packing Slip prints insert one row per invoice, each
                    // tagged with the copy type "Original".
                    Originaldup = "Original";
                }

                //**************************************************************************

                for (int ctr = 0; ctr < SelCount; ctr++)
                {
                    string WithRate = "";

                    long invno = long.Parse(autono[ctr].ToString());

                    // WithRate stays empty for invoices and transport. It becomes "False" only for
                    // a challan or packing slip printed with the with-rate box unchecked.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            WithRate = "False";
                        }
                    }

                    // The address choice is read again for each invoice, but the option buttons
                    // cannot change while the loop runs, so every row of one print gets the same
                    // value.
                    if (OptWithAddress.Checked)
                    {
                        _Withadd = 'Y';
                    }
                    else
                    {
                        if (optWithoutAdd.Checked)
                        {
                            _Withadd = 'N';
                        }
                    }

                    // Invoices get one insert per chosen copy type. For example, two selected
                    // invoices with the types Original and Duplicate give four inserts.
                    if (PrintFlag == "Invoice")
                    {
                        //*************************************************************************
                        // Invoice print popup.
                        for (int i = 0; i < itemType.Length; i++)
                        {
                            Originaldup = itemType[i].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invno, Originaldup, WithRate, PrintFlag, _Withadd);
                        }
                        //*************************************************************************
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invno, Originaldup, WithRate, PrintFlag, _Withadd);
                    }
                }

                //*************************************************************************
                // Invoice print popup.
                if (SelCount != 0)
                {
                    // ParameterFieldCount is 3, and myitem[0] carries the machine id as the first
                    // report parameter. Direct printing passes myitem, while preview fills the
                    // viewer's own item array instead.
                    rptViewerCustomer frmPrintReport = new rptViewerCustomer();
                    frmPrintReport.ReportPath = Program.oGlobal.RptPath;
                    frmPrintReport.ParameterFieldCount = 3;

                    string[] myitem = new string[10];
                    myitem[0] = Program.oGlobal.MacId.ToString();

                    // Challan and Packing Slip both use ChallanNew.rpt. They differ in the
                    // PrintFlag passed to the inserts above and in the parameter count given to
                    // direct printing, which is 3 here and 2 for packing slips.
                    if (PrintFlag == "Challan")
                    {
                        frmPrintReport.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                        // With preview unchecked, the static MyDirect_PrintToPrinter sends the
                        // report straight to the printer. With preview checked, the viewer form is
                        // shown without blocking, so the routine returns while the viewer stays
                        // open.
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, myitem); 
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frmPrintReport.item[0] = Program.oGlobal.MacId.ToString();
                            frmPrintReport.Show();
                        }

                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmPrintReport.ReportName = "Transport.rpt";
                        reportname = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, myitem); 
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frmPrintReport.item[0] = Program.oGlobal.MacId.ToString();
                            frmPrintReport.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmPrintReport.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 2, myitem); 
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frmPrintReport.item[0] = Program.oGlobal.MacId.ToString();
                            frmPrintReport.Show();
                        }
                    }
                    else
                    {
                        // This branch covers invoices. It handles one report per name in
                        // ReportNameInvoice, and the same index ctr takes the copy type from
                        // itemType as the second parameter, so itemType needs at least as many
                        // entries. For example, names {A, B} with types {Original, Duplicate}
                        // print A.rpt with Original and B.rpt with Duplicate.
                        for (int ctr = 0; ReportNameInvoice.Length > ctr; ctr++)
                        {
                            // A new viewer is created for each report, so each preview opens in
                            // its own window. For the first report it replaces the viewer created
                            // before the branch.
                            frmPrintReport = new rptViewerCustomer();
                            frmPrintReport.ReportName = ReportNameInvoice[ctr].ToString() + ".rpt";
                            reportname = ReportNameInvoice[ctr].ToString() + ".rpt";

                            frmPrintReport.ReportPath = Program.oGlobal.RptPath;
                            frmPrintReport.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {
                                myitem[0] = Program.oGlobal.MacId.ToString();
                                myitem[1] = itemType[ctr].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, myitem);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                frmPrintReport.item[0] = Program.oGlobal.MacId.ToString();
                                frmPrintReport.item[1] = itemType[ctr].ToString();
                                frmPrintReport.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Print routine called by btnInvoiceNew_Click with "Invoice". The flags "Challan",
        /// "Transport" and "Packing Slip" choose the other report layouts. It collects the visible
        /// checked rows, calls Delete_rpt_invoice(0), inserts rows for each invoice, and then
        /// prints or previews a single report.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int RecNo = dataGridView1.Rows.Count;
                string InvTypeOption = "";
                string reportname = "";

                List<long> autono = new List<long>();

                for (int i = 0; i < RecNo; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Rows that are not visible are skipped, so a checked row hidden by the
                        // current grid contents is not printed. Read_InvoiceData_ToPrintNew1 above
                        // has no visibility test.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            autono.Add(Int64.Parse(dataGridView1[2, i].Value.ToString()));
                        }
                    }
                }

                int SelCount = autono.Count;

                // When nothing is checked, the routine returns before Delete_rpt_invoice, leaving
                // the report data from any earlier print in place.
                if (SelCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
  
                int DelReportData = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice Invclass = new ABM6_Invoice.Defination.Invoice();

                // As in the routine above, 'T' reaches the inserts unless one of the address
                // option buttons is checked.
                char _Withadd = 'T';

                //**************************************************************************
                // Invoice print popup.

                InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                // InvTypeOption = T/F.
                if (PrintFlag == "Invoice")
                {
                    // Only the INI value "T" opens the multi-type dialog. The empty default and
                    // any other value use the type selected in the invoice type combo.
                    if (InvTypeOption.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
                        frm.ShowDialog();
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;
                        // An empty selection in the dialog ends the print after the report data
                        // has already been cleared.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // The combo's single type also sets itemType and ReportNameInvoice, which
                        // the insert loop and report selection below read.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        reportname = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }
                }
                else
                {
                    // Non-invoice prints insert each invoice once, with the copy type "Original".
                    Originaldup = "Original";
                }

                //**************************************************************************

                for (int ctr = 0; ctr < SelCount; ctr++)
                {
                    string WithRate = "";

                    long invno = Int64.Parse(autono[ctr].ToString());

                    // Only challans and packing slips printed with the with-rate box unchecked get
                    // WithRate "False". All other prints pass an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            WithRate = "False";
                        }
                    }

                    if (OptWithAddress.Checked)
                    {
                        _Withadd = 'Y';
                    }
                    else
                    {
                        if (optWithoutAdd.Checked)
                        {
                            _Withadd = 'N';
                        }
                    }

                    // Each checked invoice is inserted once per copy type in itemType, so three
                    // invoices with two types give six inserts.
                    if (PrintFlag == "Invoice")
                    {
                        //*************************************************************************
                        // Invoice print popup.
                        for (int i = 0; i < itemType.Length; i++)
                        {
                            Originaldup = itemType[i].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invno, Originaldup, WithRate, PrintFlag, _Withadd);
                        }
                        //*************************************************************************
                    }
                    else
                    {
                        // Challan, Transport and Packing Slip rows carry the "Original" value set
                        // before the loop.
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invno, Originaldup, WithRate, PrintFlag, _Withadd);
                    }
                }

                //*************************************************************************
                // Invoice print popup.
                rptViewerCustomer frmPrintReport = new rptViewerCustomer();

                // SelCount is at least 1 here because the zero case returned earlier, so this
                // block always runs.
                if (SelCount != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        frmPrintReport.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmPrintReport.ReportName = "Transport.rpt";
                        reportname = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmPrintReport.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                    }
                    else
                    {
                        // For invoices only ReportNameInvoice[0] is opened, even when the dialog
                        // returned several names. The rows for every chosen copy type are still in
                        // the report data, and no copy type is passed as a second parameter.
                        frmPrintReport.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        reportname = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    frmPrintReport.ReportPath = Program.oGlobal.RptPath;
                    frmPrintReport.ParameterFieldCount = 3;

                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is read from SalesInvoiceList in the company INI, with "F" as
                        // the default, and is set only for invoice prints.
                        frmPrintReport.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F"); 
                    }

                    string[] myitem = new string[10];
                    myitem[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        // Direct printing here always passes a parameter count of 3, including for
                        // packing slips, which Read_InvoiceData_ToPrintNew1 prints with 2.
                        rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, myitem);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frmPrintReport.item[0] = Program.oGlobal.MacId.ToString();
                        frmPrintReport.Show();
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Both amount boxes share KeyPressValidation and pass their own TextBox to it by
        /// reference.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only digits 0 to 9 (character codes 48 to 57), backspace (code 8) and at most
        /// one decimal point. Once the text contains ".", another "." is refused, so 12.5 can be
        /// typed but a second point after it is blocked. Setting Handled to true discards the key
        /// before it reaches the box.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The transport filter refills the grid but, unlike the city box, does not recompute the
        /// bill total.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Chooses the print action from the text of cmbPrintList, and any text not listed here
        /// does nothing. Both due-list entries call btnInvoiceList1_Click, and AgentWise CustList
        /// and Agent Summary both call Print_AgentWiseCustSumary, so each pair takes the same path
        /// from this handler.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow lastrow = new DataGridViewRow();
                lastrow = dataGridView1.CurrentRow;
                // intRow is recorded before any print runs. When the grid has no current row,
                // CurrentRow is null and the catch block reports the error, so nothing is printed.
                intRow = lastrow.Index;
                string selectedvalue = cmbPrintList.Text.ToString();

                if (selectedvalue == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (selectedvalue == "InvoiceList")
                {

                    Print_InvoiceList();
                }
                else if (selectedvalue == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (selectedvalue == "Cust Due List")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (selectedvalue == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (selectedvalue == "Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (selectedvalue == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (selectedvalue == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (selectedvalue == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (selectedvalue == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (selectedvalue == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (selectedvalue == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one SMS file for each selected invoice. The checked auto numbers are joined into
        /// a comma list, and ReadAll_SelectedCustomerNum returns the invoices while filling lstacc
        /// with their accounts. Each invoice is paired with the account at the same index. Each
        /// file holds one line made of the account's first mobile number, a comma and the filled-in
        /// message.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int RecNo = dataGridView1.Rows.Count;
                string str = "";
                int selecteditemCnt = 0;

                for (int i = 0; i < RecNo; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long autono = 0;
                        autono = Int64.Parse(dataGridView1[2, i].Value.ToString());
                        // Builds a list such as "101,102,103,". The trailing comma is cut off
                        // below when at least one row was checked.
                        str = str + autono.ToString() + ",";
                        selecteditemCnt++;
                    }
                }
                if (selecteditemCnt > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                else
                {
                    str = "";
                }

                List<ABM6_Account.Account> lstacc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstItem_a = new List<ABM6_Invoice.Defination.Invoice>();


                // With nothing checked, str is empty, so no file is written and no message is
                // shown.
                if (str != "")
                {
                    // lstacc is filled by reference alongside the returned invoice list. The loop
                    // reads lstacc[ctr] for invoice ctr, so the two lists must line up one to one.
                    lstItem_a = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstacc, str);

                    for (int ctr = 0; ctr < lstItem_a.Count; ctr++)
                    {
                        string SMSformater = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template comes from key SMS1 in the SMS section of the company INI,
                        // with the built-in text as the fallback. It is read again for each
                        // invoice because the loop below uses up the string.
                        string Smsformatetr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMSformater);
 
                        string mobileno = "";
                        // mobileno collects the whole CSV line: first the number and a comma, then
                        // each piece of the message as it is filled in.
                        mobileno = lstacc[ctr].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        bool chkformatedtr = Smsformatetr.Contains("@");
                        // This walks the template one placeholder at a time. Text before each '@'
                        // is copied, and a known token up to the next space is swapped for its
                        // value. An unknown token is copied as it stands. The company name is
                        // replaced only as the final token, written either with or without a
                        // period. The text after the last token is kept.
                        while (chkformatedtr == true)
                        {
                            string tmpstr = "";
                            // Traced with the default template, the text before "@Invno" is copied
                            // first. "@Invno" is then replaced by the invoice number and a space,
                            // and the remainder starts at " dated". Later passes copy the plain
                            // text and fill @Invdate and @invamt. Finally "@Cmpname" is left with
                            // no space after it, and the else branch replaces it with the company
                            // name.
                            int i = Smsformatetr.IndexOf("@");
                            tmpstr = Smsformatetr.Substring(0, i);
                            mobileno = mobileno + tmpstr;
                            Smsformatetr = Smsformatetr.Substring(i);
                            int j = Smsformatetr.IndexOf(" ");
                            if (j > 0)
                            {
                                tmpstr = Smsformatetr.Substring(0, j);
                                if (tmpstr == "@Invno")
                                {
                                    mobileno = mobileno + lstItem_a[ctr].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    Smsformatetr = Smsformatetr.Substring(j);
                                }
                                else if (tmpstr == "@Invdate")
                                {
                                    mobileno = mobileno + lstItem_a[ctr].Date__IM_Date.ToShortDateString() + " ";
                                    Smsformatetr = Smsformatetr.Substring(j);
                                }
                                else if (tmpstr == "@invamt")
                                {
                                    mobileno = mobileno + lstItem_a[ctr].BillAmt__IM_BillAmt.ToString() + " ";
                                    Smsformatetr = Smsformatetr.Substring(j);
                                }

                                if (Smsformatetr == "@Cmpname.")
                                {
                                    Smsformatetr = "";
                                    mobileno = mobileno + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (Smsformatetr == "@Cmpname." || Smsformatetr == "@Cmpname")
                                {
                                    Smsformatetr = "";
                                    mobileno = mobileno + Program.CmpName.ToString();
                                }
                            }
                            // A token still at the front here was not recognised, for example
                            // "@Amount". It is copied unchanged up to the next space or the end of
                            // the text. Without this step the next pass would find the same '@'
                            // again and the loop would not end.
                            if (Smsformatetr.StartsWith("@"))
                            {
                                int TagEnd = j > 0 ? j : Smsformatetr.Length;
                                mobileno = mobileno + Smsformatetr.Substring(0, TagEnd);
                                Smsformatetr = Smsformatetr.Substring(TagEnd);
                            }
                            chkformatedtr = Smsformatetr.Contains("@");
                        }
                        mobileno = mobileno + Smsformatetr;

                        // Message files go into an SMS folder under the application base
                        // directory, which is created here when it is missing.
                        string Directorypath = AppDomain.CurrentDomain.BaseDirectory;

                        // Check if folder already exists.
                        if (!Directory.Exists(Directorypath + @"\SMS"))
                        {
                            Directory.CreateDirectory(Directorypath + @"\SMS");
                            if (!Directory.Exists(Directorypath + @"\SMS\Outbox"))
                            {
                                Directory.CreateDirectory(Directorypath + @"\SMS\Outbox");
                            }
                        }
                        //*************************************************************
                        string systemdatetime = System.DateTime.Now.Date.Year + System.DateTime.Now.Date.Month.ToString("00") +
                                                  System.DateTime.Now.Date.Day.ToString("00") + "_" +
                                                  System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00"); 

                        string SMSFileName = Directorypath + @"SMS\" + Program.CmpCode.ToString() + "_" + systemdatetime + "_" + lstItem_a[ctr].InvNo__IM_InvNo.ToString() + ".csv";

                        // FileMode.Create replaces any existing file with the same name. Closing
                        // the writer after the single line also closes the underlying stream.
                        FileStream smsFile = new FileStream(SMSFileName, FileMode.Create, FileAccess.Write);
                        StreamWriter smsWriter = new StreamWriter((Stream)smsFile);

                        smsWriter.WriteLine(mobileno);

                        smsWriter.Close();
                    }

                    // The success message appears once, after every file has been written. An
                    // exception on any invoice skips the remaining invoices and shows the error
                    // instead.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The payment days box accepts only digits and backspace, with no decimal point, unlike
        /// the amount boxes.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only when FilterFlag is "T", so changes made while the flag
                // has another value leave the grid as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Opens the frmsms dialog and runs the SMS kinds chosen there. Customer entries in Item
        /// are paired with SMSDescription by index, and agent entries in ItemA are paired with
        /// SMSAgentDescriptionAgent. Any entry other than "L.R." or "Due" is ignored. The first
        /// send that returns true ends the handler, so the remaining entries, including every agent
        /// entry, are skipped.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                    DataGridViewRow lastrow = new DataGridViewRow();
                    lastrow = dataGridView1.CurrentRow;
                    intRow = lastrow.Index;

                    // When column 2 of the current row is empty, for example on the grid's new-row
                    // placeholder, the handler returns before the dialog opens.
                    if (dataGridView1[2, intRow].Value == null)
                    {
                        return;
                    }

                    string[] itm;
                    string[] smsmsg;

                    string[] itm1;
                    string[] smsmsg1;

                    frmsms frmip = new frmsms();

                    bool result = false;

                    frmip.ShowDialog();

                    itm = frmip.Item;
                    smsmsg = frmip.SMSDescription;

                    itm1 = frmip.ItemA;
                    smsmsg1 = frmip.SMSAgentDescriptionAgent;

                    if (itm != null)
                    {
                        if (itm.Length > 0)
                        {
                            for (int ctr = 0; ctr < itm.Length; ctr++)
                            {
                                if (itm[ctr] == "L.R.")
                                {
                                    // ctr also selects the message, so SMSDescription needs at
                                    // least as many entries as Item. The same holds for the agent
                                    // arrays below.
                                    result = sendSMS_LRNo(smsmsg[ctr]);
                                    if (result == true)
                                    {
                                        return;
                                    }
                                }
                                else if (itm[ctr] == "Due")
                                {
                                    result = sendSMS_Due(smsmsg[ctr]);
                                    if (result == true)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    if (itm1 != null)
                    {
                        if (itm1.Length > 0)
                        {
                            for (int ctr = 0; ctr < itm1.Length; ctr++)
                            {
                                if (itm1[ctr] == "L.R.")
                                {
                                    result = sendSMS_LRNo_Agent(smsmsg1[ctr]);
                                    if (result == true)
                                    {
                                        return;
                                    }
                                }
                                else if (itm1[ctr] == "Due")
                                {
                                    result = sendSMS_Due_Agent(smsmsg1[ctr]);
                                    if (result == true)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void cmbsendSMS_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Like the cash/credit combo, this one refills the grid only while FilterFlag is
                // "T".
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For each checked row whose column 5 has a value other than "reference", the flag in
        /// column 35 is written, keyed by the auto number in column 2. The grid is then refilled.
        /// The loop stops one short of Rows.Count, so the last grid row is never examined. When no
        /// row qualifies, the handler warns and returns without refilling.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int ctr = dataGridView1.Rows.Count - 1;
                int counter = 0;
                for (int j = 0; j < ctr; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        if (dataGridView1[5, j].Value != null)
                        {
                            if (dataGridView1[5, j].Value.ToString() != "reference")
                            {
                                GvId = Convert.ToInt64(dataGridView1[2, j].Value.ToString());
                                // The value written is whatever column 35 currently holds for the
                                // row. If that cell is null, ToString throws and the catch reports
                                // the error after any earlier rows have already been updated.
                                string receiveFlag = dataGridView1[35, j].Value.ToString();
                                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, receiveFlag);
                                counter++;
                            }
                        }
                    }
                }
                if (counter == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                MessageBox.Show("Record Update Successfully");
                Fill_InviceGridView();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits, backspace and at most one hyphen. Once the text contains "-", another
        /// hyphen is refused, so 12-34 can be typed but 12-3-4 cannot.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '-')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip text is assigned again each time the pointer hovers over the button.
                DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
