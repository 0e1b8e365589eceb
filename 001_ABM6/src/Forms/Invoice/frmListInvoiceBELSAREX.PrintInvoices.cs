/*
 * Drives the invoice list grid's row filtering, its printing paths and its SMS output. Rows of
 * dataGridView1 carry a check box in column 0, an invoice id in column 2 and a paid code in column
 * 29, and the print and SMS handlers gather ids from the checked rows and hand them to
 * Program.ObjInvoiceDL. Printing first calls Delete_rpt_invoice(0), calls the insert once per
 * invoice and copy type, then opens a rptViewerCustomer preview or prints directly as
 * chkPrintPreview decides, passing Program.oGlobal.MacId as the first report parameter.
 * btnPrint_Click routes on the text of cmbPrintList, and the form fields intRow, itemType,
 * ReportNameInvoice and Originaldup carry values between these steps. Each method with a body
 * catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using ABM6_Item;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceBELSAREX : Form
    {
        /// <summary>
        /// Discription : Shows or hides the grid rows on the basis of the paid type selected in the combo box.
        /// Hidden rows are made visible again.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                int i;

                i = 0;
                // The loop stops one short of Rows.Count, so the grid's last row is never tested
                // or changed; when a filter is chosen, a null in column 29 of a tested row throws,
                // and the catch below reports it and ends the pass, leaving earlier rows as
                // already set.
                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // Only rows visible at the start of the pass are filtered, and a hidden row is
                    // shown without being re-tested in that pass, so two calls in a row with "Paid
                    // Bills" hide the "I" rows on the first call and show them again on the
                    // second.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // With "----All Bills----" visible rows are left untouched, so the pass
                        // only brings back hidden rows.
                        if (cmbPaidType.Text != "----All Bills----")
                        {
                            if (cmbPaidType.Text == "UnPaid Bills")
                            {
                                // Column 29 holds a code compared as text: "UnPaid Bills" hides
                                // rows whose code is "C" and keeps every other code, including
                                // "I", visible.
                                if (dataGridView1[29, i].Value.ToString() == "C")
                                {
                                    dataGridView1.Rows[i].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[i].Visible = true;
                                }
                            }
                            else if (cmbPaidType.Text == "Paid Bills")
                            {
                                // "Paid Bills" is the reverse case: rows coded "I" are hidden and
                                // all other codes, "C" among them, stay visible.
                                if (dataGridView1[29, i].Value.ToString() == "I")
                                {
                                    dataGridView1.Rows[i].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[i].Visible = true;
                                }
                            }
                            else
                            {
                                // Any other selected text takes the same rule as "UnPaid Bills"
                                // and hides the "C" rows.
                                if (dataGridView1[29, i].Value.ToString() == "C")
                                {
                                    dataGridView1.Rows[i].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[i].Visible = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[i].Visible = true;
                    }
                }

            }
            catch (Exception ex)
            {
                // The message reads "Err ~ <form name> ~ <method name>() : <message> Source :
                // <source>"; it is shown in a box and then logged, and the method returns
                // normally, so a caller goes on with its next step after a failure here. The same
                // pattern closes each handler below that has a body.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region button' CLick Events

        /// <summary>
        /// Discription : Delete all the invoice records in the rpt_invoice, insert all the due invoice data
        /// into rpt_invoice, based on the customer or agent id and also the
        /// date range.
        /// </summary>
       
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string SelType = "";
                long SelId = 0;
                // Delete_rpt_invoice(0) is called before Insert_DueData_In_RptInvoiceNew, the same
                // order the invoice print paths in this form use.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                
                    // Any filter text other than "Customer" is taken as agent, so the id comes
                    // from alstagent with type "A"; with "Customer" it comes from alstFilter with
                    // type "C".
                    if (cmbFilter.Text == "Customer")
                    {
                        SelType = "C";
                        SelId = alstFilter.SelId;
                    }
                    else
                    {
                        SelType = "A";
                        SelId = alstagent.SelId;
                    }
                // The due data is limited to the chosen customer or agent and to the dates from
                // amPeriod.FromDate to amPeriod.ToDate.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(SelId, SelType, amPeriod.FromDate, amPeriod.ToDate);
                
                ABM_6.Reports.Master.rptViewerCustomer report = new ABM_6.Reports.Master.rptViewerCustomer();
                report.ReportName = "AgentDueList.rpt";
                report.ReportPath = Program.oGlobal.RptPath;
                // ParameterFieldCount is 3 but only item[0], the machine id, is set here.
                report.ParameterFieldCount = 3;
                report.item[0] = Program.oGlobal.MacId.ToString();
                report.Show();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label14_Click(object sender, EventArgs e)
        {

        }
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Fill_InviceGridView runs before Calculate_BillTotal on each change of the city
                // text, so the totals are worked out after the refill.
                Fill_InviceGridView();
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem mySelItem;
                ABM_6.MDI.frmList frmList = new ABM_6.MDI.frmList();
                frmList.strKeyCode = "City";
                frmList.Text = "City";
                frmList.intKeyNo = 2;
                // Keys A to Z have KeyValue 65 to 90; for these the key name, for example "K" when
                // K is pressed, seeds the picker's search text. Any other key, such as Enter or an
                // arrow, still opens the picker but with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> myItems = new List<Keyword>();
                List<Weldano.AmisysItem> myItem = new List<Weldano.AmisysItem>();
                // Group 2 of the keyword list is loaded and each entry is wrapped as an AmisysItem
                // carrying its value and its group number cast to long.
                myItems = Program.ObjKeywordDL.FillList(2);
                for (int i = 0; i < myItems.Count; i++)
                {
                    myItem.Add(new Weldano.AmisysItem(myItems[i].KeyValue__Z_KeyValue, (long)myItems[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = myItem;
                // The picker is placed 710 pixels right of and 30 pixels above the location of
                // gbWork, and sized 300 by 350.
                frmList.X_Axis = gbWork.Location.X + 710;
                frmList.Y_Axis = gbWork.Location.Y - 30;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                frmList.ShowDialog();
                // If SelItem is null after the dialog closes, reading its Text throws and the
                // catch reports it; when the text does change, TextChanged fires and refills the
                // grid.
                mySelItem = frmList.SelItem;
                txtCity.Text = mySelItem.Text;
                // Sending Tab moves focus past the city box, so the next keystroke does not reopen
                // the picker.
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {}

        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The check boxes are cleared even when nothing was selected or the print failed,
                // because Read_InvoiceData_ToPrintNew handles its own errors and returns normally.
                Read_InvoiceData_ToPrintNew("Invoice");
                int NoOfRows;
                NoOfRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < NoOfRows; i++)
                {
                    // Writing 0 clears the check box in column 0 of each row, hidden rows
                    // included.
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

        /// <summary>
        /// Discription : /// 
        /// Deletes all the SELECTED INVOICE data from rpt_invoice then it deletes the original record from 
        /// rpt_invoice and then inserted databased on the invoice type, and then
        /// reporting services are called to view reports and then prints reports if option is provided/// 
        /// </summary>
        /// 
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int OriginalNoofRows;
                OriginalNoofRows = dataGridView1.Rows.Count;
                string Invotype = "";
                string ReportName = "";

                List<Int64> MyInvoices = new List<Int64>();

                // The current row's index is stored in intRow; with no current row, dr.Index
                // throws and nothing is printed.
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                int i = 0;
                // Unlike Read_InvoiceData_ToPrintNew, checked rows are collected whether visible
                // or not, so rows hidden by the paid filter are printed too.
                for (i = 0; i < OriginalNoofRows; i++)
                {
                    // 0 column is the check box. if it is true
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Column 2 must hold a whole number; any other text makes Int64.Parse
                        // throw and the print stops before the report table is touched.
                        MyInvoices.Add(Int64.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                }

                int NoOfRows;
                NoOfRows = MyInvoices.Count;

                // With no checked row the method warns and returns before Delete_rpt_invoice is
                // called.
                if (NoOfRows == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice obj = new ABM6_Invoice.Defination.Invoice();
                // AddChr stays 'T' when neither address option is checked; it is set again for
                // each invoice from the same two options, so every invoice gets the same value.
                char AddChr = 'T';
                // InvTypeOption "T" in the company INI file lets the user pick several copy types
                // and report files; any other value, or a missing key, uses the one type chosen in
                // cmbInvoiceType.
                Invotype = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (Invotype.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew itemtype = new frmInvoiceMultiTypeNew();
                        itemtype.ShowDialog();
                        itemType = itemtype.item;
                        ReportNameInvoice = itemtype.ReportNameInvoice;

                        // An empty selection from the multi-type dialog ends the method after the
                        // report table was already cleared, so nothing is inserted or printed; if
                        // the dialog leaves item null, Length throws and the catch reports it.
                        if (itemType.Length == 0)
                            return;
                    }
                    else
                    {
                        // Text supplies the copy name passed with each insert and Text2 the report
                        // file name without its .rpt extension, so both arrays hold one entry.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }

                }
                else
                {
                    // Challan, Transport and Packing Slip all insert with the copy name
                    // "Original".
                    Originaldup = "Original";
                }



                for (i = 0; i < NoOfRows; i++)
                {
                    string addrate = "";
                    // MyInvoices already holds Int64 values, so parsing their string form gives
                    // back the same number.
                    Int64 BillInvoice = (Int64.Parse(MyInvoices[i].ToString()));

                    // addrate is "False" only for Challan or Packing Slip printed with chkwithRate
                    // unchecked; otherwise it is an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            addrate = "False";
                        }
                    }

                    if (OptWithAddress.Checked == true)
                    {
                        AddChr = 'Y';
                    }
                    else if (optWithoutAdd.Checked == true)
                    {
                        AddChr = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // One insert is made per copy type for each invoice, so 2 checked invoices
                        // with 3 types chosen give 6 inserts.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(BillInvoice, Originaldup, addrate, PrintFlag, AddChr);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(BillInvoice, Originaldup, addrate, PrintFlag, AddChr);
                    }

                }



                if (NoOfRows != 0)
                {
                    // Challan, Transport and Packing Slip each open or print one fixed report
                    // file; any other flag, Invoice included, goes to the per-type loop.
                    ABM_6.Reports.Master.rptViewerCustomer report = new ABM_6.Reports.Master.rptViewerCustomer();
                    report.ReportPath = Program.oGlobal.RptPath;
                    report.ParameterFieldCount = 3;

                    string[] myitem = new string[10];
                    myitem[0] = Program.oGlobal.MacId.ToString();

                    if (PrintFlag == "Challan")
                    {
                        report.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            // Direct printing passes myitem, whose first entry is the machine id
                            // and whose other nine entries are null.
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, myitem);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            report.item[0] = Program.oGlobal.MacId.ToString();
                            report.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        report.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, myitem);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            report.item[0] = Program.oGlobal.MacId.ToString();

                            report.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        report.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing Slip prints ChallanNew.rpt like Challan but passes 2 as the
                            // parameter count when printing directly.
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, myitem);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            report.item[0] = Program.oGlobal.MacId.ToString();

                            report.Show();
                        }
                    }
                    else
                    {


                        // One report is opened or printed per entry of ReportNameInvoice, and
                        // itemType[i] goes with it as the second parameter, so the two arrays are
                        // paired by index and itemType needs at least as many entries. The loop
                        // reuses i from the finished invoice loop.
                        for (i = 0; ReportNameInvoice.Length > i; i++)
                        {
                            report = new ABM_6.Reports.Master.rptViewerCustomer();
                            report.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            report.ReportPath = Program.oGlobal.RptPath;
                            report.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {

                                // myitem is reused across reports, and entry 1 is overwritten with
                                // each copy type in turn.
                                myitem[0] = Program.oGlobal.MacId.ToString();
                                myitem[1] = itemType[i].ToString();

                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, myitem);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                report.item[0] = Program.oGlobal.MacId.ToString();
                                report.item[1] = itemType[i].ToString();


                                report.Show();

                            }
                        }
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
        /// Discription : /// 
        /// Deletes all the SELECTED INVOICE data from rpt_invoice then it deletes the original record from 
        /// rpt_invoice and then inserted databased on the invoice type, and then
        /// reporting services are called to view reports and then prints reports if option is provided/// 
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int OriginalNoOfRows;
                OriginalNoOfRows = dataGridView1.Rows.Count;
                string Invotype = "";
                string ReportName = "";

                List<Int64> MyInvoices = new List<Int64>();

                int i = 0;
                
                // A checked row hidden by the paid filter of FillGV_BYBillWise is left out, unlike
                // in Read_InvoiceData_ToPrintNew1.
                for (i = 0; i < OriginalNoOfRows; i++)
                {
                    // 0 column is the check box. if it is true
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)  // If visible property. If Inoive is paid then item is invisible
                        {
                            MyInvoices.Add(Int64.Parse(dataGridView1[2, i].Value.ToString()));
                        }
                    }
                }

                int NoOfCheckedRows;
                NoOfCheckedRows = MyInvoices.Count;

                // With nothing both checked and visible, the warning is shown and the report table
                // is left untouched.
                if (NoOfCheckedRows == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The report table is cleared only once at least one invoice is known to print.
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice obj = new ABM6_Invoice.Defination.Invoice();
                char AddChr = 'T';
                Invotype = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    // The copy-type choice follows the same INI rule as
                    // Read_InvoiceData_ToPrintNew1: "T" opens the multi-type dialog, anything else
                    // takes the single type from cmbInvoiceType.
                    if (Invotype.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew itemtype = new frmInvoiceMultiTypeNew();
                        itemtype.ShowDialog();
                        itemType = itemtype.item;
                        ReportNameInvoice = itemtype.ReportNameInvoice;

                        // Leaving the multi-type dialog with no type ends the print after the
                        // table was cleared.
                        if (itemType.Length == 0)
                            return;
                    }
                    else
                    {
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }

                }
                else
                {
                    Originaldup = "Original";
                }



                for (i = 0; i < NoOfCheckedRows; i++)   // This loop passed no. of checked rows
                {
                    string addrate = "";
                    Int64 BillInvoice = (Int64.Parse(MyInvoices[i].ToString()));

                    // Rate and address choices are read per invoice from the form's controls, so
                    // all invoices share them.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            addrate = "False";
                        }
                    }

                    if (OptWithAddress.Checked == true)
                    {
                        AddChr = 'Y';
                    }
                    else if (optWithoutAdd.Checked == true)
                    {
                        AddChr = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Each chosen copy type is inserted for every invoice, though only one
                        // report is opened below.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(BillInvoice, Originaldup, addrate, PrintFlag, AddChr);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(BillInvoice, Originaldup, addrate, PrintFlag, AddChr);
                    }

                }

                // A single viewer serves every print flag here, so exactly one report is shown or
                // printed per call.
                ABM_6.Reports.Master.rptViewerCustomer report = new ABM_6.Reports.Master.rptViewerCustomer();


                if (NoOfCheckedRows != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        report.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        report.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        report.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // For invoices only the first report name is used and no copy type is
                        // passed as a second parameter, so with several types chosen the inserts
                        // are made for all of them but one report file is opened.
                        report.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    report.ReportPath = Program.oGlobal.RptPath;
                    report.ParameterFieldCount = 3;

                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is read only for invoices, and defaults to "F" when the INI
                        // key is missing.
                        report.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                    }

                    string[] myitem = new string[10];
                    myitem[0] = Program.oGlobal.MacId.ToString();

                    // Preview is the checked state; unchecked sends the report straight to the
                    // printer through the static MyDirect_PrintToPrinter without the viewer.
                    if (chkPrintPreview.Checked == false) // If print directly
                    {
                        // Direct printing passes 3 as the parameter count here for every flag,
                        // Packing Slip included.
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, myitem);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        report.item[0] = Program.oGlobal.MacId.ToString();
                        report.Show();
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

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Both amount boxes share KeyPressValidation, which lets through digits, backspace
                // and a single decimal point.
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

        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // The test is on the box's current text: once it holds a '.', a further '.' is
                // refused, so typing '.' after "12.5" leaves "12.5". Text pasted in does not raise
                // KeyPress and is not checked here.
                if (t.Text.Contains('.'))
                {
                    // With a point already present only digits and backspace (char 8) pass;
                    // setting Handled to true drops the key.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
                }
                else
                {
                    // Without a point, '.' is allowed as well, along with digits and backspace.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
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
                // Only refills the grid; unlike the city box it does not recompute bill totals.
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
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // intRow is set from the current row before dispatch, and with no current row
                // dr.Index throws, so nothing is printed for any choice.
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // The match is on the exact combo text, and text not listed here does nothing. Two
                // pairs share a target: both customer due entries go to btnInvoiceList1_Click and
                // both agent summary entries to Print_AgentWiseCustSumary.
                switch (cmbPrintList.Text.ToString())
                {
                    case "Invoice":
                        btnPrint_Click1(sender, e);
                        break;
                    case "InvoiceList":
                        Print_InvoiceList();
                        break;
                    case "InvoiceDetail":
                        Print_InvoiceListdetail();
                        break;
                    case "Cust Due List":
                        btnInvoiceList1_Click(sender, e);
                        break;
                    case "CustWise Outstanding":
                        btnInvoiceList1_Click(sender, e);
                        break;
                    case "Challan":
                        btnChalln_Click(sender, e);
                        break;
                    case "Transport":
                        btnTransport_Click(sender, e);
                        break;
                    case "Packing Slip":
                        btnPackingSlip_Click(sender, e);
                        break;
                    case "Agent Due List":
                        btnAgenDuelist_Click(sender, e);
                        break;
                    case "AgentWise OutStanding":
                        Print_AgentWiseOutstanding();
                        break;
                    case "AgentWise CustList":
                        Print_AgentWiseCustSumary();
                        break;

                    case "Agent Summary":
                        Print_AgentWiseCustSumary();
                        break;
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
        // Discriptions : Writes the due SMS of the selected invoices' customers to files
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int NoOfRows;
                NoOfRows = dataGridView1.Rows.Count;
                string MyInvoices = "";
                long reccnt = 0;
                int totAmt = 0;


                // Checked rows are collected whether or not they are hidden, and totAmt counts
                // them rather than summing amounts.
                for (int i = 0; i < NoOfRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        reccnt = 0;
                        reccnt = long.Parse(dataGridView1[2, i].Value.ToString());

                        // Ids are joined with commas; for example rows 101 and 205 give "101,205"
                        // once the trailing comma is cut below.
                        MyInvoices = MyInvoices + reccnt.ToString() + ",";

                        totAmt++;
                    }
                }

                // With nothing checked the list stays empty and the method ends without writing
                // files or showing a message.
                if (totAmt > 0)
                {
                    MyInvoices = MyInvoices.Substring(0, MyInvoices.Length - 1);
                }
                else
                {
                    MyInvoices = "";
                }

                List<ABM6_Account.Account> cust = new List<ABM6_Account.Account>();                
                List<ABM6_Invoice.Defination.Invoice> MyList = new List<ABM6_Invoice.Defination.Invoice>();

                if (MyInvoices != "")
                {
                    // ReadAll_SelectedCustomerNum fills cust by reference alongside the returned
                    // invoices; cust[i] is read with MyList[i], so the two lists are paired by
                    // index.
                    MyList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref cust,MyInvoices);   //  List Of Customers

                    for (int i = 0; i < MyList.Count; i++)
                    {
                        #region To Read the setting if he wants to modify the SMS
                        string SMS1 = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";

                        // The default template in SMS1 is used when the INI file has no SMS1 key
                        // under SMS.
                        string SMS2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMS1);  //  If user wants to overwrite the SMS
                        #endregion


                        #region Replace @xxx always with original value
                        string SMS3 = ((ABM6_Account.baseAccount)cust[i]).AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        bool flag = SMS2.Contains("@");
                        // Each pass copies the text before the next '@', then replaces the
                        // placeholder up to the following space with its value and a space. With
                        // the default template the line reads "<mobile>,Your bill no <no> dated
                        // <date> bill ammount <amt> is Due <company>". The loop runs while the
                        // template still has an '@'; any other placeholder is copied as it stands
                        // and the text after the last one is kept.
                        while (flag)
                        {
                            string words = "";
                            // The loop runs only while an '@' is left, so IndexOf never returns -1.
                            int a = SMS2.IndexOf("@");

                            words = SMS2.Substring(0, a);
                            SMS3 = SMS3 + words;

                            SMS2 = SMS2.Substring(a);    // Remove From the Master

                            int f = SMS2.IndexOf(" ");
                            if (f > 0)
                            {
                                // VARIABLE NAME
                                words = SMS2.Substring(0, f);
                                // Placeholder names are matched exactly and case-sensitively, so
                                // "@InvAmt" or "@invno" is not replaced.
                                if (words == "@Invno")
                                {
                                    SMS3 = SMS3 + ((ABM6_Invoice.BaseInvoice)MyList[i]).InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMS2 = SMS2.Substring(f);
                                }
                                else if (words == "@Invdate")
                                {
                                    // ToShortDateString formats the date by the current culture.
                                    SMS3 = SMS3 + ((ABM6_Invoice.BaseInvoice)MyList[i]).Date__IM_Date.ToShortDateString() + " ";
                                    SMS2 = SMS2.Substring(f);
                                }
                                else if (words == "@invamt")
                                {
                                    SMS3 = SMS3 + ((ABM6_Invoice.BaseInvoice)MyList[i]).BillAmt__IM_BillAmt.ToString() + " ";
                                    SMS2 = SMS2.Substring(f);
                                }
                                
                                // @Cmpname is replaced only when it is the whole remaining text,
                                // that is the last word of the template with nothing after it;
                                // elsewhere it is copied as it stands.
                                if (SMS2 == "@Cmpname")
                                {
                                    SMS2 = "";
                                    SMS3 = SMS3 + Program.CmpName.ToString();
                                } 

                            }
                            else
                            {
                                if (SMS2 == "@Cmpname")
                                {
                                    SMS2 = "";
                                    SMS3 = SMS3 + Program.CmpName.ToString();
                                }
                            }
                            // A remainder still starting with '@' holds a placeholder that was not
                            // recognised; it is copied up to the next space, or to the end when f
                            // is -1, so the loop always moves past it and ends.
                            if (SMS2.StartsWith("@"))
                            {
                                int TagEnd = f > 0 ? f : SMS2.Length;
                                SMS3 = SMS3 + SMS2.Substring(0, TagEnd);
                                SMS2 = SMS2.Substring(TagEnd);
                            }
                            flag = SMS2.Contains("@");

                        }
                        // Text after the last placeholder is appended unchanged.
                        SMS3 = SMS3 + SMS2;

                        #endregion

                      



                        // path is the application's base directory, and each file goes into its
                        // SMS folder.
                        string path = AppDomain.CurrentDomain.BaseDirectory;
                        #region Folder Creation
                        // Outbox is made only in the same pass that creates SMS; if SMS already
                        // exists, Outbox is not checked.
                        if (!System.IO.Directory.Exists(path + "\\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(path + "\\SMS");
                            if (!System.IO.Directory.Exists(path + "\\SMS\\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(path + "\\SMS\\Outbox");
                            }
                        }
                        #endregion
                        // The stamp is the year, two-digit month and day, an underscore, then
                        // two-digit hour, minute and second, taken from separate DateTime.Now
                        // reads.
                        string dt = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        // File names join CmpCode, the stamp and the invoice's InvNo;
                        // FileMode.Create replaces a file of the same name, so two invoices
                        // sharing InvNo within one second leave only the last line.
                        string CustomerPath = path + "SMS\\" + Program.CmpCode.ToString()+"_"+dt+"_"+((ABM6_Invoice.BaseInvoice)MyList[i]).InvNo__IM_InvNo.ToString()+".csv";
                        FileStream fs = new FileStream(CustomerPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        StreamWriter m_streamWriter = new StreamWriter(fs);
                        m_streamWriter.WriteLine(SMS3.ToString());
                        // Closing the writer also closes the underlying FileStream.
                        m_streamWriter.Close();
                    }
                    // Shown once after all files are written, and only when at least one invoice
                    // was checked.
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
                // Payment days accept only digits and backspace, with no decimal point.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                { e.Handled = true; }
                else
                { e.Handled = false; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {}
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            { }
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
                // The grid is refilled only while FilterFlag is "T"; any other value leaves the
                // current rows in place.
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

        #endregion

        #region Advanced Sales Common function
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // A current row with an empty invoice id cell ends the handler before the SMS
                // dialog opens; no current row makes dr.Index throw and the catch reports it.
                if (dataGridView1[2, intRow].Value == null) { return; }
                String[] itemAgent;
                String[] itemAagent;
                String[] itemdg;
                String[] itemdAg; 
                ABM_6.Forms.Invoice.frmsms objForm = new frmsms();
                bool isMsgSend = false;
                objForm.ShowDialog();
                // The dialog returns two pairs of arrays, customer choices with their texts and
                // agent choices with theirs, and each choice is read with the text at the same
                // index.
                itemAgent = objForm.Item;
                itemdg = objForm.SMSDescription;
                itemAagent = objForm.ItemA;

                itemdAg = objForm.SMSAgentDescriptionAgent;
                if (itemAgent != null && itemAgent.Length > 0)
                {
                    // Entries other than "L.R." and "Due" are skipped. The first send that returns
                    // true ends the handler, so later customer entries and all agent entries are
                    // not sent.
                    for (int i = 0; itemAgent.Length > i; i++)
                    {
                        if (itemAgent[i] == "L.R.")
                        {
                            isMsgSend = sendSMS_LRNo(itemdg[i].ToString());
                            if (isMsgSend == true)
                            {
                                return;
                            }
                        }
                        else if (itemAgent[i] == "Due")
                        {
                             
                            isMsgSend = sendSMS_Due(itemdg[i].ToString());
                            if (isMsgSend == true)
                            {
                                return;
                            }
                        }
                    }
                }
                // Agent messages are reached only when no customer send returned true.
                if (itemAagent != null && itemAagent.Length > 0)
                {
                    for (int i = 0; itemAagent.Length > i; i++)
                    {
                        if (itemAagent[i] == "L.R.")
                        {

                            // Agent sends use the agent description at the same index as the
                            // choice.
                            isMsgSend = sendSMS_LRNo_Agent(itemdAg[i].ToString());
                            if (isMsgSend == true)
                            {
                                return;
                            }
                        }
                        else if (itemAagent[i] == "Due")
                        {
                      
                            isMsgSend = sendSMS_Due_Agent(itemdAg[i].ToString());
                            if (isMsgSend == true)
                            {
                                return;
                            }
                        }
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
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        { }
        #endregion
        private void cmbsendSMS_SelectedIndexChanged(object sender, EventArgs e)
        { }
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same gate as cmbCashCredit: the grid refills only while FilterFlag is "T".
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
    }
}
