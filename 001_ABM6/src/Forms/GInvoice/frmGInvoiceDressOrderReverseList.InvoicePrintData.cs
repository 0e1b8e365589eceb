/*
 * Handles the events of an invoice list form: a city lookup, printing, SMS file export, the
 * received-challan flag and key filters for entry boxes. Most actions start from the rows ticked
 * in column 0 of dataGridView1 and read each row's IM_Id. Printing then empties the shared report
 * table through Program.ObjInvoiceDL and inserts report rows for those ids. It then either sends a
 * .rpt file straight to the printer or opens rptViewerCustomer, with the machine id as the first
 * parameter. The fields intRow, GvId, itemType, ReportNameInvoice, Originaldup and FilterFlag
 * carry state between handlers, and most handlers catch, show and log their own exceptions.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using ABM6_Invoice;
using ABM_6.Forms.Invoice;
using System.Linq;
using ABM6_Item;
using IxveRix;
using LorraTor;
using System.IO;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Reference;
using ClassLibrary1;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderReverseList : Form
    {
        /// <summary>
        /// Any key pressed in txtCity opens a modal pick list of keyword entries, and the chosen
        /// entry's text replaces the box's contents. The dialog opens for every key that reaches
        /// this handler, such as digits or arrows, not only for letters. The pressed key only
        /// decides whether the list starts with a search text.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // This instance is replaced by oFList.SelItem after the dialog closes, so its own
                // values are never shown.
                Weldano.AmisysItem itm = new Weldano.AmisysItem();
                MDI.frmList oFList = new MDI.frmList();

                oFList.strKeyCode = "City";
                oFList.Text = "City";
                oFList.intKeyNo = 2;


                // Only the letter keys A to Z seed the list's search text with the pressed key.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oFList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> klist = new List<Keyword>();
                klist = Program.ObjKeywordDL.FillList(2);

                List<Weldano.AmisysItem> ListitemKeyWord = new List<Weldano.AmisysItem>();

                // Each Keyword becomes an AmisysItem built from its KeyValue and GrpNo, in the
                // order FillList returned them; with no keywords the list opens empty.
                for (int i = 0; i < klist.Count; i++)
                {
                    ListitemKeyWord.Add(new Weldano.AmisysItem(klist[i].KeyValue__Z_KeyValue, klist[i].GrpNo__Z_GrpNo));
                }
                oFList.Myitems = ListitemKeyWord;

                // The popup is placed at fixed offsets from the gbWork group box's location, not
                // from txtCity, so moving the group box moves the popup with it.
                oFList.X_Axis = gbWork.Location.X + 710;
                oFList.Y_Axis = gbWork.Location.Y - 30;
                oFList.W_Width = 300;
                oFList.H_Height = 350;
                // ShowDialog blocks until the list closes, which is why SelItem can be read on the
                // next lines.
                oFList.ShowDialog();

                itm = oFList.SelItem;
                // If SelItem is null, reading Text throws, the catch below reports it, and the Tab
                // key is not sent.
                txtCity.Text = itm.Text;
                // Moves focus to the next control after a pick. It also runs when the list was
                // closed without a choice, provided SelItem is not null.
                SendKeys.Send("{TAB}");

            }
            catch (Exception Ex)
            {
                // The error text joins the form name, the running method's name, the exception
                // message and its source with " ~ " separators. It is shown in a message box and
                // then written to the exception log; the other handlers build the same text.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices with the "Invoice" flag and then clears all ticks.
        /// Read_InvoiceData_ToPrintNew catches its own errors and returns normally when nothing is
        /// ticked or the type dialog is left empty, so the ticks are cleared in those cases too.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                // After printing, every tick is cleared so the next print starts with no
                // selection.
                int gridrowcount = dataGridView1.Rows.Count;
                // chkSelectAll is unticked first; the loop then writes 0 into column 0 of each
                // row, which Convert.ToBoolean later reads as false.
                chkSelectAll.Checked = false;

                for (int i = 0; i < gridrowcount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report table the same way as Read_InvoiceData_ToPrintNew but differs in the
        /// final step: it counts ticked rows even when hidden and prints or previews inside each
        /// report branch. For invoices it walks ReportNameInvoice and prints each chosen report
        /// with its matching copy type in para[1], instead of only the first report.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int gridrowcount = dataGridView1.Rows.Count;
                string invoicetype = "";
                string reportname = "";
                List<long> AutoId = new List<long>();
                //get row index
                DataGridViewRow dgvRow = new DataGridViewRow();
                // This needs a current row; with an empty grid, CurrentRow is null and this line
                // throws.
                dgvRow = dataGridView1.CurrentRow;
                intRow = dgvRow.Index;

                for (int i = 0; i < gridrowcount; i++)
                {
                    // Column 0 holds the tick; Convert.ToBoolean turns true or a nonzero number
                    // into true, and a null cell into false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // The IM_Id cell must hold text that parses as a long. An empty or
                        // non-numeric value throws, and the catch stops the whole print before any
                        // report rows are written.
                        AutoId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }

                int RecCount = AutoId.Count;
                if (RecCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The report table is emptied before any rows are inserted, as in
                // Read_InvoiceData_ToPrintNew; the returned count is kept in iresult.
                int iresult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice OInvoice = new ABM6_Invoice.Defination.Invoice();
                // The 'T' start value is never used for an insert: each pass of the loop below
                // first sets Address to 'Y' or 'N' from ChkWithAddress.
                char Address = 'T';

                // A missing InvTypeOption key reads as "", which selects the single-type path
                // through cmbInvoiceType.
                invoicetype = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (invoicetype.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew f1 = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        f1.ShowDialog();
                        itemType = f1.item;
                        ReportNameInvoice = f1.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // The selected combo item supplies two values: Text is the copy type
                        // stored with each report row, and Text2 is the report file name without
                        // its ".rpt" extension.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        reportname = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Challans, transport lists and packing slips are always inserted with the
                    // copy type "Original".
                    Originaldup = "Original";
                }
                for (int i = 0; i < RecCount; i++)
                {
                    string NoRate = "";

                    // AutoId already holds longs, so this parse gives back the same number.
                    long AutoId1 = long.Parse(AutoId[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                            NoRate = "False";
                    }
                    if (ChkWithAddress.Checked == true)
                        Address = 'Y';
                    else
                        Address = 'N';
                    // For two chosen types, one invoice yields two
                    // InsertData_FromInvoice_ToRptInvoice calls, with Originaldup set to each type
                    // in turn.
                    if (PrintFlag == "Invoice" && invoicetype.ToString() == "T")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(AutoId1, Originaldup, NoRate, PrintFlag,Address);
                        }
                    }
                    else
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(AutoId1, Originaldup, NoRate, PrintFlag, Address);
                }
                // RecCount was checked for zero above, so this block runs on every path that
                // reaches it.
                if (RecCount != 0)
                {
                    rptViewerCustomer crptTest = new rptViewerCustomer();
                    crptTest.ReportPath = Program.oGlobal.RptPath;
                    crptTest.ParameterFieldCount = 3;
                    // para has room for ten values, but the branches below fill only para[0], plus
                    // para[1] in the invoice branch.
                    string[] para = new string[10];
                    para[0] = Program.oGlobal.MacId.ToString();

                    if (PrintFlag == "Challan")
                    {
                        crptTest.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            // With preview unticked, the file goes straight to the printer through
                            // the static MyDirect_PrintToPrinter with the given parameter count.
                            // With preview ticked, the viewer opens with the machine id as
                            // item[0]. The two conditions are complementary, so exactly one of
                            // them runs.
                            rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, para);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            crptTest.item[0] = Program.oGlobal.MacId.ToString();
                            crptTest.Show();
                        }
                    }

                    else if (PrintFlag == "Transport")
                    {
                        crptTest.ReportName = "Transport.rpt";
                        reportname = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, para);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            crptTest.item[0] = Program.oGlobal.MacId.ToString();
                            crptTest.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        // Packing slips use the same ChallanNew.rpt file as challans; what differs
                        // is the PrintFlag and the rate flag that went into the inserted rows.
                        crptTest.ReportName ="ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing slips pass 2 as the parameter count, while the other reports
                            // pass 3.
                            rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 2, para);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            crptTest.item[0] = Program.oGlobal.MacId.ToString();
                            crptTest.Show();
                        }
                    }
                    else
                    {
                        // Here each chosen report is printed with its own copy type. This pairs
                        // ReportNameInvoice[i] with itemType[i], so both arrays must have the same
                        // length.
                        for (int i = 0; i < ReportNameInvoice.Length; i++)
                        {

                            // A new viewer is created for every report, so each chosen report gets
                            // its own name, path and parameters, and previews do not share one
                            // viewer.
                            crptTest = new rptViewerCustomer();
                            crptTest.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            reportname = ReportNameInvoice[i].ToString() + ".rpt";
                            crptTest.ReportPath = Program.oGlobal.RptPath;
                            crptTest.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {
                                para[0] = Program.oGlobal.MacId.ToString();
                                // para is reused across passes, so para[1] is overwritten with the
                                // copy type that belongs to report i.
                                para[1] = itemType[i].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, para);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                crptTest.item[0] = Program.oGlobal.MacId.ToString();
                                crptTest.item[1] = itemType[i].ToString();
                                crptTest.Show();

                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the visible ticked rows for the given PrintFlag: "Challan", "Transport" and
        /// "Packing Slip" each pick a fixed report file, and any other value takes the invoice
        /// branch. It collects the ids, empties the report table, works out the copy types and
        /// inserts report rows for each id. It then prints or previews a single report file once
        /// for the whole selection.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int gridrowcount = dataGridView1.Rows.Count;
                string invoicetype = "";
                string reportname = "";
                List<long> AutoId = new List<long>();

                // Rows hidden by a filter are skipped even when ticked, so only what the user can
                // see is printed.
                for (int i = 0; i < gridrowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible)
                            AutoId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }

                // The count is taken after the visibility filter, so ticks that are only on hidden
                // rows still give the "Please Select" warning.
                int RecCount = AutoId.Count;
                if (RecCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The report table is cleared before rows are inserted, so each print shows only
                // this run's selection. It runs before the type dialog, so cancelling that dialog
                // still leaves the table empty.
                int iresult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice OInvoice = new ABM6_Invoice.Defination.Invoice();
                char Address = 'T';

                invoicetype = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // With InvTypeOption "T" the user picks copy types and report names; an empty
                    // choice aborts the print. Otherwise one copy type and report come from
                    // cmbInvoiceType.
                    if (invoicetype.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew f1 = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        f1.ShowDialog();
                        // itemType and ReportNameInvoice are form fields, so what the dialog
                        // returns here is also what the report branch below reads.
                        itemType = f1.item;
                        ReportNameInvoice = f1.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // For example, a combo item with Text "Duplicate" and Text2 "InvoiceA"
                        // makes every row carry the copy type "Duplicate" and selects the file
                        // "InvoiceA.rpt".
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        reportname = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // All other print types use the copy type "Original".
                    Originaldup = "Original";
                }
                for (int i = 0; i < RecCount; i++)
                {
                    string NoRate = "";

                    long AutoId1 = long.Parse(AutoId[i].ToString());
                    // The rate is suppressed only on challans and packing slips, and only when
                    // "with rate" is unticked; invoices always carry rates.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                            NoRate = "False";
                    }
                    // The address flag depends only on the checkbox, so every invoice in one print
                    // gets the same value.
                    if (ChkWithAddress.Checked == true)
                        Address = 'Y';
                    else
                        Address = 'N';
                    // Each invoice is inserted once per chosen copy type, so picking two types
                    // gives two report rows per invoice.
                    if (PrintFlag == "Invoice" && invoicetype.ToString() == "T")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(AutoId1, Originaldup, NoRate, PrintFlag, Address);
                        }
                    }
                    else
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(AutoId1, Originaldup, NoRate, PrintFlag, Address);
                }
                if (RecCount != 0)
                {
                    rptViewerCustomer crptTest = new rptViewerCustomer();
                    // Challan and packing slip share ChallanNew.rpt; their inserted rows differ by
                    // PrintFlag and the rate flag.
                    if (PrintFlag == "Challan")
                    {
                        crptTest.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        crptTest.ReportName = "Transport.rpt";
                        reportname = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        crptTest.ReportName =  "ChallanNew.rpt";
                        reportname =  "ChallanNew.rpt";
                    }
                    else
                    {
                        // Only the first chosen report is shown. In combo mode the report name
                        // already taken from cmbInvoiceType is used.
                        if (invoicetype.ToString() == "T" || PrintFlag != "Invoice")
                        {
                            // For example, with ReportNameInvoice ["InvA", "InvB"] and itemType
                            // ["Original", "Duplicate"], the table holds rows for both copy types
                            // while only InvA.rpt is opened.
                            crptTest.ReportName =  ReportNameInvoice[0].ToString() + ".rpt";
                            reportname =  ReportNameInvoice[0].ToString() + ".rpt";
                        }
                        else
                            crptTest.ReportName = reportname;
                    }
                    // The path and parameter count are set after the branches so every report type
                    // gets the same values; only para[0] or item[0] is filled, although the count
                    // is 3.
                    crptTest.ReportPath = Program.oGlobal.RptPath;
                    crptTest.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // Export is enabled only for invoices and defaults to "F" when the setting
                        // is absent.
                        crptTest.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }
                    string[] para = new string[10];
                    // The report rows are keyed by this machine id, so several workstations can
                    // share the report table without seeing each other's rows.
                    para[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        // Direct printing always passes 3 parameters here, including for packing
                        // slips.
                        rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, para);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        // In preview the viewer gets the machine id through item[0] instead of
                        // para.
                        crptTest.item[0] = Program.oGlobal.MacId.ToString();
                        crptTest.Show();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Both amount boxes share KeyPressValidation, each passing itself by ref.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters one key press for an amount box: digits and backspace always pass, a '.' passes
        /// only while the text has none, and setting e.Handled to true drops the character. For
        /// example, with "12.5" in the box, '7' is accepted while '.' or '-' is refused. The box is
        /// passed by ref, but only its Text is read.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text already has one decimal point, only digits and backspace (char 8)
                // are allowed, so a second point is refused. Pasted text bypasses this check.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                {
                    // Before any point is typed, digits, backspace and '.' pass; a '.' may be
                    // typed at any position, including first, giving ".5".
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each change of txtTransport, including each typed character, calls Fill_InviceGridView,
        /// so the grid follows the text as it is typed.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the print action named by cmbPrintList's text, compared exactly and with case.
        /// Several names share a handler: both customer due and outstanding lists call
        /// btnInvoiceList1_Click. Both agent customer lists call Print_AgentWiseCustSumary, and
        /// both "New" challan and packing slip names call Print_DelivaryChallan.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgvRow = new DataGridViewRow();
                dgvRow = dataGridView1.CurrentRow;
                // Unlike Read_InvoiceData_ToPrintNew1, a missing current row is tolerated here;
                // intRow then keeps its earlier value.
                if (dgvRow != null)
                    intRow = dgvRow.Index;



                string Printlist = cmbPrintList.Text.ToString();
                // Choices with no matching branch fall through to the new invoice list. The three
                // summary lists deliberately do nothing here.
                if (Printlist == "Invoice")
                {
                    // "Invoice" goes to btnPrint_Click1, not to btnInvoiceNew_Click, which prints
                    // through Read_InvoiceData_ToPrintNew.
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
                else if ((Printlist == "InvoiceList") || (Printlist == "CustomerWiseSummary") || (Printlist == "AgentWiseSummary"))
                {
                }
                else if (Printlist == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (Printlist == "Cust Due List")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (Printlist == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (Printlist == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (Printlist == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (Printlist == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (Printlist == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (Printlist == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (Printlist == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (Printlist == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (Printlist == "Delivery Challan New")
                {
                    Print_DelivaryChallan();
                }
                else if (Printlist == "Packing Slip New")
                {
                    Print_DelivaryChallan();
                }
                else
                {
                    Print_InvoiceListNew();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one SMS file per ticked invoice, hidden rows included, into an SMS folder under
        /// the application directory. The ids are joined into one list, and the data layer returns
        /// the invoices together with their accounts. Each message is built from the "SMS1"
        /// template in the company INI by replacing its placeholders.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int gridrowcount = dataGridView1.Rows.Count;

                string Autoid = "";
                int Recordcount = 0;

                for (int i = 0; i < gridrowcount; i++)
                {
                    // Unlike Read_InvoiceData_ToPrintNew, the row's Visible flag is not checked
                    // here.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long unm = 0;
                        unm = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Builds a comma-separated id list such as "12,15,20"; the trailing comma
                        // is trimmed below.
                        Autoid = Autoid + unm.ToString() + ",";
                        Recordcount++;
                    }
                }
                if (Recordcount > 0)
                {
                    // With ticks on ids 12, 15 and 20 the text is "12,15,20," and this leaves
                    // "12,15,20".
                    Autoid = Autoid.Substring(0, Autoid.Length - 1);
                }
                else
                {
                    Autoid = "";
                }
                List<ABM6_Account.Account> AccInforeturn = new List<ABM6_Account.Account>();

                List<ABM6_Invoice.Defination.Invoice> FillObj = new List<ABM6_Invoice.Defination.Invoice>();
                // With nothing ticked, no files are written and no message is shown.
                if(Autoid != "")
                {
                    // The invoices come back as the return value, and the matching accounts come
                    // back through the ref list.
                    FillObj = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccInforeturn, Autoid);

                    for (int i = 0; i < FillObj.Count; i++)
                    {
                        string FormatData = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template is read again for each invoice because the loop below
                        // consumes FormatData1 as it goes; the built-in text is used when SMS1 is
                        // missing.
                        string FormatData1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", FormatData);
                        // AccInforeturn is indexed in step with FillObj, so the data layer must
                        // return one account per invoice, in the same order.
                        string mydata = AccInforeturn[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool res = FormatData1.Contains("@");

                        for (int j = 0; res == true; j++)
                        {
                            string strchar = "";
                            // The loop runs only while the template holds an "@", so the template
                            // is consumed token by token.
                            int IndVarNo = FormatData1.IndexOf("@");
                            // With the built-in template, the first pass copies "Your bill no "
                            // into mydata and leaves "@Invno dated @Invdate ..." for the token
                            // match.
                            strchar = FormatData1.Substring(0, IndVarNo);
                            mydata = mydata + strchar;
                            FormatData1 = FormatData1.Substring(IndVarNo);
                            // A token ends at the next space. "@Cmpname" is matched only as the
                            // whole remaining text, so it must be the last token and must not be
                            // followed by a space or other text.
                            int SpaceIndex = FormatData1.IndexOf(' ');
                            // With no space after it, the placeholder runs to the end of the text.
                            if (SpaceIndex < 0) SpaceIndex = FormatData1.Length;
                            if (SpaceIndex > 0)
                            {
                                // strchar is the whole placeholder, such as "@Invno" or "@invamt".
                                // The names are matched with case, so "@InvAmt" is not replaced
                                // and is copied as it stands.
                                strchar = FormatData1.Substring(0, SpaceIndex);
                                // Any other placeholder is copied as it stands, and the text is
                                // shortened past it.
                                if (strchar == "@Invno")
                                {
                                    mydata = mydata + FillObj[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    // The remaining text keeps its leading space, so that space is
                                    // copied by the next pass. For example "@Invno dated" appends
                                    // the number, a space, then " dated", giving a double space.
                                    FormatData1 = FormatData1.Substring(SpaceIndex);
                                }
                                else if (strchar == "@Invdate")
                                {
                                    // ToShortDateString formats the date with the current
                                    // culture's short date pattern.
                                    mydata = mydata + FillObj[i].Date__IM_Date.ToShortDateString() + " ";
                                    FormatData1 = FormatData1.Substring(SpaceIndex);
                                }
                                else if (strchar == "@invamt")
                                {
                                    mydata = mydata + FillObj[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    FormatData1 = FormatData1.Substring(SpaceIndex);
                                }
                                else if (FormatData1 != "@Cmpname")
                                {
                                    mydata = mydata + strchar;
                                    FormatData1 = FormatData1.Substring(SpaceIndex);
                                }
                                // Checked after a replacement so a template ending in "... @invamt
                                // is Due @Cmpname" can finish in the same pass once only
                                // "@Cmpname" is left.
                                if (FormatData1 == "@Cmpname")
                                {
                                    FormatData1 = "";
                                    // The company name ends the message and FormatData1 is
                                    // emptied, so the loop stops and the final append after it
                                    // adds nothing.
                                    mydata = mydata + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (FormatData1 == "@Cmpname")
                                {
                                    FormatData1 = "";
                                    mydata = mydata + Program.CmpName.ToString();
                                }
                            }
                            // The loop ends once no "@" is left; the text after the last
                            // placeholder is added below.
                            res = FormatData1.Contains("@");
                        }
                        mydata = mydata + FormatData1;

                        // BaseDirectory is the folder the application was started from, so the SMS
                        // folder sits beside the program.
                        string path = AppDomain.CurrentDomain.BaseDirectory;

                        // Outbox is created only when SMS itself is new; an existing SMS folder
                        // without Outbox is left as it is. The files are written into SMS, not
                        // Outbox.
                        if (!Directory.Exists(path + @"\SMS"))
                        {
                            Directory.CreateDirectory(path + @"\SMS");
                            if (!Directory.Exists(path + @"\SMS\Outbox"))
                            {
                                Directory.CreateDirectory(path + @"\SMS\Outbox");
                            }
                        }
                        // The timestamp has whole-second resolution, e.g. 2024-03-05 14:07:09
                        // gives "20240305_140709". Two selected bills with the same InvNo in the
                        // same second map to the same name, and FileMode.Create overwrites the
                        // first.
                        string date =DateTime.Now.Date.Year +DateTime.Now.Date.Month.ToString("00")+DateTime.Now.Date.Day.ToString("00")+"_"+
                        DateTime.Now.Hour.ToString("00") +DateTime.Now.Minute.ToString("00") +DateTime.Now.Second.ToString("00") ;
                        // BaseDirectory normally ends with a separator, so this path adds no
                        // separator of its own, unlike the Directory.Exists checks above.
                        string filepath = path + @"SMS\" + Program.CmpCode.ToString() + "_" + date + "_" + FillObj[i].InvNo__IM_InvNo.ToString() + ".csv";

                        // Each invoice gets its own file; FileMode.Create truncates a file that
                        // already has the same name.
                        FileStream objfilestrem = new FileStream(filepath, FileMode.Create, FileAccess.Write);
                        StreamWriter objstreamwrite = new StreamWriter((Stream)objfilestrem);
                        // Each file holds a single CSV line: the mobile number, a comma, then the
                        // filled message.
                        objstreamwrite.WriteLine(mydata);
                        // Close flushes the writer and also closes the FileStream beneath it.
                        objstreamwrite.Close();
                    }
                    // The message is shown once, after all files are written. If a write throws,
                    // the remaining invoices are skipped, the catch reports the error, and files
                    // already written stay in place.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Payment days accept only digits and backspace, so no decimal point or sign can be typed;
        /// pasted text is not checked by this handler.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        #region CashCredit Filter

        /// <summary>
        /// Both filter combo boxes reload the grid when changed, but only once FilterFlag is "T".
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refreshed only while FilterFlag is "T", which prevents reloads while
                // the combo boxes are filled during setup.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion CashCredit Filter

        /// <summary>
        /// Sends the IM_RcvdChallan value of the chosen invoice to Update_challan_RcvdFlag, then
        /// reloads the grid. With CurrentRowFlag "T" the invoice comes from the ticked rows;
        /// otherwise it is the current row, and its id is read from IM_Id.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int Snowservice = 0;
                int i;
                // In ticked-row mode exactly one row must be ticked; otherwise every tick is
                // cleared and the action stops.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Both arguments are passed by ref, so their values after the call come from
                    // Get_Selected_Invoices; Snowservice is then checked as the number of ticked
                    // rows.
                    Get_Selected_Invoices(ref Snowservice, ref GvId);
                    if ((Snowservice > 1) || Snowservice == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // After the warning, focus returns to column 0 of the current row.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // With no current row the action does nothing and shows no message.
                    if (dataGridView1.CurrentRow == null)
                        return;
                    // The last grid row is treated as a non-data row and is ignored.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }
                // This takes intRow from the last row the form recorded. In ticked-row mode intRow
                // is not set here, so it may not be the row for GvId.
                string rcvd = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, rcvd);
                MessageBox.Show("Record Update Successfully");
                // Update_FillGV runs only after the success message is closed, because
                // MessageBox.Show blocks until then.
                Update_FillGV();
                // GvId is reset so a later action cannot reuse this invoice by mistake.
                GvId = 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // At most one '-' is allowed, for entering a range of invoice numbers; otherwise
                // only digits and backspace are accepted.
                if (txtInvoiceNo.Text.Contains('-'))
                {
                    // With a '-' already present, only digits and backspace pass. For example,
                    // after "100-" a second '-' is refused, while "100-120" can be typed in full.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// SetToolTip replaces any earlier text for the button, so setting it on every hover leaves
        /// one tooltip with this text.
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
