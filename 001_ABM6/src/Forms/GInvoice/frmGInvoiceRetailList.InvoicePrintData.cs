/*
 * Event handlers for the retail invoice list form refresh the invoice grid, print reports for the
 * invoices whose check boxes are ticked, and write SMS text files. Filter controls call
 * Fill_InviceGridView. The combo boxes do so only while FilterFlag is "T", and the text boxes do
 * so on every change. Each print path follows the same order. It clears the report staging rows
 * with Delete_rpt_invoice(0), inserts new rows for each checked invoice or for the chosen due
 * filter, and then opens a report viewer or prints directly, passing Program.oGlobal.MacId as the
 * first report parameter. btnPrint_Click picks the print path from the text of cmbPrintList. Every
 * method with a body wraps it in a try block that shows the error and writes it to the exception
 * log.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Weldano;
using ABM_6.MDI;
using ABM_6.Reports.Master;

using ABM6_Invoice.Defination;
using ClassLibrary1;
using ABM_6.Forms.Invoice;
using System.IO;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRetailList : Form
    {
        /// <summary>
        /// The grid is rebuilt only while FilterFlag is "T". With any other value, changing this
        /// selection leaves the grid as it is.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception err)
            {
                // Example message: "Err ~ frmGInvoiceRetailList ~  cmbSales_SelectedIndexChanged()
                // :   <message> Source : <source>". The same text goes to a message box and to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the customer due list. It clears the staging rows, picks an id and a type letter
        /// from the active filter, stages due data for the amPeriod date range, and then opens
        /// CustomerDueList.rpt in a preview window. No grid selection is needed.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string Ftype = "";
                long Id = 0;
                // The return value is never read, so whatever the clear returns, the insert below
                // still runs. Only an exception stops the method.
                int intRet = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Only the exact text "Customer" selects the customer picker. Any other filter
                // text, including an empty one, sends type "A" with the id from the agent picker.
                if (cmbFilter.Text == "Customer")
                {
                    Ftype = "C";
                    Id = alstFilter.SelId;
                }
                else
                {
                    Ftype = "A";
                    Id = alstagent.SelId;
                }

                // The id, the type letter and both period bounds go to the data layer, which fills
                // the staging rows that the report reads.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, Ftype, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer rptobj = new rptViewerCustomer();
                rptobj.ReportName = "CustomerDueList.rpt";
                rptobj.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but only the first, the machine id, is
                // filled here.
                rptobj.ParameterFieldCount = 3;
                rptobj.item[0] = Program.oGlobal.MacId.ToString();
                rptobj.Show();
                return;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The same FilterFlag gate as the other combo boxes: a new paid-type choice refreshes the
        /// grid only when FilterFlag is "T".
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the same steps as btnDueList_Click and differs only in opening AgentDueList.rpt.
        /// btnPrint_Click also calls it for "Agent Due List". The staged id still depends on
        /// cmbFilter, so with the filter set to "Customer" this report is filled from the customer
        /// picker's id.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string Ftype = "";
                long Id = 0;
                int intRet = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    Ftype = "C";
                    Id = alstFilter.SelId;
                }
                else
                {
                    Ftype = "A";
                    Id = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, Ftype, amPeriod.FromDate, amPeriod.ToDate);
                rptViewerCustomer rptobj = new rptViewerCustomer();
                rptobj.ReportName = "AgentDueList.rpt";
                rptobj.ReportPath = Program.oGlobal.RptPath;
                rptobj.ParameterFieldCount = 3;
                rptobj.item[0] = Program.oGlobal.MacId.ToString();
                rptobj.Show();
                return;
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlike the combo handlers, this refresh is not gated by FilterFlag. Every change to the
        /// text, typed or set by code, reruns Fill_InviceGridView.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the city box opens a pick list of keyword group 2, sized and placed
        /// next to gbWork. The chosen item's text is then written into the box. Writing it raises
        /// txtCity_TextChanged, so the grid is refreshed with the new city.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oItem;
                frmList oFrm = new frmList();
                oFrm.strKeyCode = "City";
                oFrm.Text = "City";
                oFrm.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z. For example, pressing K (75)
                // opens the list with "K" as its starting input. Digits and other keys open it
                // with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oFrm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> items = new List<ABM6_Item.Keyword>();
                // Group 2 here matches intKeyNo = 2 above, so the list shows the same keyword
                // group the dialog is told to use.
                items = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> itms = new List<AmisysItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    // Each keyword's value becomes the item text, with its group number as the
                    // second value.
                    itms.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue, items[i].GrpNo__Z_GrpNo));

                }
                oFrm.Myitems = itms;
                // The dialog is placed 710 pixels to the right of gbWork's left edge and 30 pixels
                // above its top, at 300 by 350 pixels.
                oFrm.X_Axis = gbWork.Location.X + 710;
                oFrm.Y_Axis = gbWork.Location.Y - 30;
                oFrm.W_Width = 300;
                oFrm.H_Height = 350;
                oFrm.ShowDialog();
                oItem = oFrm.SelItem;
                txtCity.Text = oItem.Text;
                // After the value is set, TAB moves focus to the next control in tab order.
                SendKeys.Send("{TAB}");
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked invoices through Read_InvoiceData_ToPrintNew with the "Invoice" flag.
        /// It then sets column 0 to 0 in every row and unticks chkSelectAll, so the next print
        /// starts with nothing selected. The clearing also runs when the print method returned
        /// early, for example when the type dialog was cancelled.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    // Convert.ToBoolean reads this 0 as false, so these rows count as unchecked in
                    // the next print or SMS run.
                    dataGridView1[0, i].Value = 0;
                }
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Another print routine for the checked invoices. Unlike Read_InvoiceData_ToPrintNew, it
        /// also takes checked rows that are hidden, and it stores the current row index in intRow
        /// first. For invoices it prints one report for each name in ReportNameInvoice, passing the
        /// matching itemType entry as the second parameter. Challan, Transport and Packing Slip
        /// each get a fixed report, printed directly or previewed according to chkPrintPreview.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                String My_INI_Section = "";
                string My_Reportname = "";
                List<long> SelectedCustomerNum = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                for (int i = 0; i < rows; i++)
                {
                    // Column 0 holds the selection check box. Convert.ToBoolean turns a null cell
                    // into false, so rows that were never ticked are skipped. A cell set to 1
                    // reads as true.
                    bool Selrow = Convert.ToBoolean(dataGridView1[0, i].Value);
                    if (Selrow)
                    {
                        // Holds the IM_Id value of each checked row, in grid order. These ids
                        // drive the staging inserts below.
                        SelectedCustomerNum.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int selrows = SelectedCustomerNum.Count;
                // When no row is checked, a warning is shown and the method returns before the
                // staging rows are cleared, so the previous staging rows stay in place.
                if (selrows == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int intret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                char withAddres = 'T';
                // Reads InvTypeOption from the DBSalesGInvoiceList section of the company INI
                // file. A missing key gives "", which selects the combo-box path below.
                String Ischkrpttypeoption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    // With "T", frmInvoiceMultiTypeNew supplies the copy types (itemType) and the
                    // report names (ReportNameInvoice). Later code indexes the two arrays
                    // together. An empty type list ends the print with no staging inserts.
                    if (Ischkrpttypeoption.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew fmrtype = new frmInvoiceMultiTypeNew();
                        fmrtype.ShowDialog();
                        this.itemType = fmrtype.item;
                        this.ReportNameInvoice = fmrtype.ReportNameInvoice;
                        if (this.itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Without the dialog, the selected invoice-type item supplies the copy
                        // type through Text and the report file name through Text2, with ".rpt"
                        // added. For example, Text2 "InvoiceA" gives "InvoiceA.rpt".
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        My_Reportname = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Prints other than invoices are always staged with the copy type "Original".
                    Originaldup = "Original";
                }


                for (int i = 0; i < selrows; i++)
                {
                    string WithRate = "";
                    long ccustnum = Int64.Parse(SelectedCustomerNum[i].ToString());

                    // WithRate becomes "False" only for Challan or Packing Slip with the rate box
                    // unticked. In every other case it stays an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            WithRate = "False";
                        }
                    }

                    // The initial 'T' never reaches an insert, because this check overwrites
                    // withAddres with 'Y' or 'N' before the first insert of every pass.
                    if (ChkWithAddress.Checked)
                    {
                        withAddres = 'Y';
                    }
                    else
                    {
                        withAddres = 'N';
                    }

                    // Invoice prints stage each invoice once for each copy type. For example, 3
                    // checked invoices with 2 chosen types make 6 insert calls.
                    if (PrintFlag == "Invoice")
                    {
                        for (int irow = 0; irow < itemType.Length; irow++)
                        {
                            Originaldup = itemType[irow].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(ccustnum, Originaldup, WithRate, PrintFlag, withAddres);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(ccustnum, Originaldup, WithRate, PrintFlag, withAddres);
                    }
                }

                // Always true at this point, because a count of zero returned earlier.
                if (selrows != 0)
                {
                    rptViewerCustomer rptobj = new rptViewerCustomer();
                    rptobj.ReportPath = Program.oGlobal.RptPath;
                    rptobj.ParameterFieldCount = 3;
                    // Only terms[0], and for invoices terms[1], are filled. The rest of the
                    // ten-entry array stays null when it is passed to direct printing.
                    string[] terms = new string[10];
                    terms[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        rptobj.ReportName = "ChallanNew.rpt";
                        My_Reportname = "ChallanNew.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            // With preview unticked, the report goes straight to the printer with
                            // a parameter count of 3. With preview ticked, it opens in a viewer
                            // window instead.
                            rptViewerCustomer.MyDirect_PrintToPrinter(My_Reportname, Program.oGlobal.RptPath, 3, terms);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            rptobj.item[0] = Program.oGlobal.MacId.ToString();
                            rptobj.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptobj.ReportName = "Transport.rpt";
                        My_Reportname = "Transport.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(My_Reportname, Program.oGlobal.RptPath, 3, terms);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            rptobj.item[0] = Program.oGlobal.MacId.ToString();
                            rptobj.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        // Packing Slip uses the same ChallanNew.rpt as Challan. In this method the
                        // two differ only in the PrintFlag staged with the rows and in the
                        // parameter count of 2 passed to direct printing.
                        rptobj.ReportName = "ChallanNew.rpt";
                        My_Reportname = "ChallanNew.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(My_Reportname, Program.oGlobal.RptPath, 2, terms);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            rptobj.item[0] = Program.oGlobal.MacId.ToString();
                            rptobj.Show();
                        }
                    }
                    else
                    {
                        // Any flag not matched above lands here, "Invoice" included. Each report
                        // name in ReportNameInvoice is printed or previewed in turn, and entry i
                        // is paired with copy type itemType[i].
                        for (int i = 0; ReportNameInvoice.Length > i; i++)
                        {
                            // A new viewer object for each report gives every previewed report its
                            // own window.
                            rptobj = new rptViewerCustomer();
                            rptobj.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            My_Reportname = ReportNameInvoice[i].ToString() + ".rpt";
                            rptobj.ReportPath = Program.oGlobal.RptPath;
                            rptobj.ParameterFieldCount = 3;
                            if (!chkPrintPreview.Checked)
                            {
                                terms[0] = Program.oGlobal.MacId.ToString();
                                terms[1] = itemType[i].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(My_Reportname, Program.oGlobal.RptPath, 3, terms);
                            }
                            else if (chkPrintPreview.Checked)
                            {
                                rptobj.item[0] = Program.oGlobal.MacId.ToString();
                                rptobj.item[1] = itemType[i].ToString();
                                rptobj.Show();
                            }
                        }
                    }
                }
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked and visible invoices with a single report. It stages the rows as
        /// Read_InvoiceData_ToPrintNew1 does, but picks one report file: a fixed name for Challan,
        /// Transport and Packing Slip, the combo's Text2 for invoices without the type dialog, or
        /// the first chosen report name with the dialog. Only the machine id is passed as a
        /// parameter, and invoice prints also set the viewer's ExportFlag from the INI file.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                String My_INI_Section = "";
                string My_Reportname = "";
                List<long> SelectedCustomerNum = new List<long>();

                for (int i = 0; i < rows; i++)
                {
                    bool Selrow = Convert.ToBoolean(dataGridView1[0, i].Value);
                    if (Selrow)
                    {
                        // A checked row that is hidden is left out, so only invoices the user can
                        // see are printed.
                        if (this.dataGridView1.Rows[i].Visible)
                        {
                            SelectedCustomerNum.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int selrows = SelectedCustomerNum.Count;
                if (selrows == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int intret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                char withAddres = 'T';
                String Ischkrpttypeoption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (Ischkrpttypeoption.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew fmrtype = new frmInvoiceMultiTypeNew();
                        fmrtype.ShowDialog();
                        this.itemType = fmrtype.item;
                        this.ReportNameInvoice = fmrtype.ReportNameInvoice;
                        if (this.itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        My_Reportname = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }


                for (int i = 0; i < selrows; i++)
                {
                    string WithRate = "";
                    long ccustnum = Int64.Parse(SelectedCustomerNum[i].ToString());

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            WithRate = "False";
                        }
                    }

                    if (ChkWithAddress.Checked)
                    {
                        withAddres = 'Y';
                    }
                    else
                    {
                        withAddres = 'N';
                    }

                    // With the type dialog, each invoice is inserted once for each copy type in
                    // itemType.
                    if (PrintFlag == "Invoice" && Ischkrpttypeoption.ToString() == "T")
                    {
                        for (int irow = 0; irow < itemType.Length; irow++)
                        {
                            Originaldup = itemType[irow].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(ccustnum, Originaldup, WithRate, PrintFlag, withAddres);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(ccustnum, Originaldup, WithRate, PrintFlag, withAddres);
                    }
                }

                if (selrows != 0)
                {
                    rptViewerCustomer rptobj = new rptViewerCustomer();

                    if (PrintFlag == "Challan")
                    {
                        rptobj.ReportName = "ChallanNew.rpt";
                        My_Reportname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptobj.ReportName = "Transport.rpt";
                        My_Reportname = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptobj.ReportName = "ChallanNew.rpt";
                        My_Reportname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Invoice" && Ischkrpttypeoption.ToString() != "T")
                    {
                        rptobj.ReportName = My_Reportname;
                    }
                    else
                    {
                        rptobj.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        My_Reportname = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    rptobj.ReportPath = Program.oGlobal.RptPath;
                    rptobj.ParameterFieldCount = 3;

                    if (PrintFlag == "Invoice")
                    {
                        // The ExportFlag key in DBSalesGInvoiceList is read only for invoices, and
                        // "F" is used when the key is missing.
                        rptobj.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }

                    string[] terms = new string[10];
                    terms[0] = Program.oGlobal.MacId.ToString();
                    // Only the preview box decides between direct printing and the viewer. Both
                    // routes use the same report name.
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(My_Reportname, Program.oGlobal.RptPath, 3, terms);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        rptobj.item[0] = Program.oGlobal.MacId.ToString();
                        rptobj.Show();
                    }
                }
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Both amount boxes share KeyPressValidation, so they accept the same decimal input.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits, backspace (char 8) and at most one decimal point, and blocks every
        /// other key by setting Handled. The check looks at the whole current text. For example,
        /// after "12." a second '.' is rejected and '5' is accepted, even when the selection that
        /// would be replaced contains the existing dot.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8))
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8) || (e.KeyChar == '.'))
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like the city box, this refresh runs on every text change, with no FilterFlag gate.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Records the current row index in intRow, then runs the print routine that matches the
        /// exact text of cmbPrintList. Some entries share a routine: "Cust Due List" and "CustWise
        /// Outstanding" both call btnInvoiceList1_Click, and "AgentWise CustList" and "Agent
        /// Summary" both call Print_AgentWiseCustSumary.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string PrntList = cmbPrintList.Text.ToString();
                if (PrntList == "Invoice")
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
                else if (PrntList == "InvoiceList" || PrntList == "CustomerWiseSummary" || PrntList == "AgentWiseSummary")
                {

                }
                else if (PrntList == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (PrntList == "Cust Due List")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrntList == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrntList == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (PrntList == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (PrntList == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (PrntList == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (PrntList == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (PrntList == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (PrntList == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }

                else if (PrntList == "Delivery Challan New" || PrntList == "Packing Slip New")
                {
                    Print_DelivaryChallan();
                }

                else
                {
                    Print_InvoiceListNew();
                }
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Creates one SMS file for each checked invoice. It joins the checked IM_Id values into a
        /// comma list and loads the matching invoices and accounts. For each invoice it builds a
        /// single line of mobile number, a comma and the message from the template, and writes that
        /// line to its own CSV file. When nothing is checked, nothing is loaded and no message is
        /// shown.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                String QWhere = "";
                int Slcted = 0;
                for (int i = 0; i < rows; i++)
                {
                    bool Selrow = Convert.ToBoolean(dataGridView1[0, i].Value);
                    if (Selrow)
                    {
                        long TInvNo = 0;
                        TInvNo = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Ids are joined with commas. For example, ids 15 and 22 become "15,22,"
                        // and the trim below removes the final comma.
                        QWhere = QWhere + TInvNo.ToString() + ",";
                        Slcted = Slcted + 1;
                    }
                }
                if (Slcted > 0)
                {
                    QWhere = QWhere.Substring(0, QWhere.Length - 1);
                }
                else
                {
                    QWhere = "";
                }

                List<ABM6_Account.Account> oclList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oInvoicelist = new List<ABM6_Invoice.Defination.Invoice>();

                if (QWhere != "")
                {
                    // oclList is filled through the ref parameter. The loop reads oclList[k]
                    // together with oInvoicelist[k], so the two lists are used as parallel lists.
                    oInvoicelist = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref oclList, QWhere);

                    for (int k = 0; k < oInvoicelist.Count; k++)
                    {
                        string SMS_Tamplate_Format = "";
                        string SMS_Tamplate2 = "";
                        string SMS_Word = "";
                        string Smsnumber = "";
                        bool start = true;
                        int iStart = 0;

                        SMS_Tamplate_Format = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // An SMS1 template in the INI file overrides the built-in one. Its
                        // placeholders are @Invno, @Invdate, @invamt and @Cmpname.
                        SMS_Tamplate2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMS_Tamplate_Format);

                        // The output line starts with the account's first mobile number and a
                        // comma. The filled-in message is appended after it, so the file holds
                        // "number,message".
                        Smsnumber = oclList[k].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        start = true;
                        // Each pass copies the text before the next '@' as it is, then reads the
                        // placeholder up to the next space and appends its value. With the default
                        // template, the first pass copies "Your bill no ", replaces "@Invno" with
                        // the invoice number and leaves " dated @Invdate ..." for the next pass.
                        while (start)
                        {
                            SMS_Word = "";
                            int Ifoundpos = SMS_Tamplate2.IndexOf("@");
                            SMS_Word = SMS_Tamplate2.Substring(0, Ifoundpos);
                            Smsnumber = Smsnumber + SMS_Word;
                            SMS_Tamplate2 = SMS_Tamplate2.Substring(Ifoundpos);

                            // The remainder starts with '@', so a found space is always after
                            // position 0. A value of -1 means the placeholder runs to the end of
                            // the template.
                            int ifound = SMS_Tamplate2.IndexOf(" ");
                            if (ifound > 0)
                            {
                                SMS_Word = SMS_Tamplate2.Substring(0, ifound);
                                if (SMS_Word == "@Invno")
                                {
                                    Smsnumber = Smsnumber + oInvoicelist[k].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMS_Tamplate2 = SMS_Tamplate2.Substring(ifound);
                                }
                                else if (SMS_Word == "@Invdate")
                                {
                                    Smsnumber = Smsnumber + oInvoicelist[k].Date__IM_Date.ToShortDateString() + " ";
                                    SMS_Tamplate2 = SMS_Tamplate2.Substring(ifound);
                                }
                                else if (SMS_Word == "@invamt")
                                {
                                    Smsnumber = Smsnumber + oInvoicelist[k].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMS_Tamplate2 = SMS_Tamplate2.Substring(ifound);
                                }
                                else if (SMS_Word == "@Cmpname")
                                {
                                    Smsnumber = Smsnumber + Program.CmpName.ToString() + " ";
                                    SMS_Tamplate2 = SMS_Tamplate2.Substring(ifound);
                                }
                                else
                                {
                                    // An unknown word such as "@Total" is copied as it is, '@'
                                    // included.
                                    Smsnumber = Smsnumber + SMS_Word;
                                    SMS_Tamplate2 = SMS_Tamplate2.Substring(ifound);
                                }
                                // A company name that is the whole remainder is filled here.
                                if (SMS_Tamplate2 == "@Cmpname")
                                {
                                    SMS_Tamplate2 = "";
                                    Smsnumber = Smsnumber + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // With no space left, the remainder is the last placeholder. A
                                // known one is filled and any other text is copied as it is.
                                if (SMS_Tamplate2 == "@Cmpname")
                                {
                                    SMS_Tamplate2 = "";
                                    Smsnumber = Smsnumber + Program.CmpName.ToString();
                                }
                                else if (SMS_Tamplate2 == "@Invno")
                                {
                                    SMS_Tamplate2 = "";
                                    Smsnumber = Smsnumber + oInvoicelist[k].InvoiceNumber__IM_InvoiceNo.ToString();
                                }
                                else if (SMS_Tamplate2 == "@Invdate")
                                {
                                    SMS_Tamplate2 = "";
                                    Smsnumber = Smsnumber + oInvoicelist[k].Date__IM_Date.ToShortDateString();
                                }
                                else if (SMS_Tamplate2 == "@invamt")
                                {
                                    SMS_Tamplate2 = "";
                                    Smsnumber = Smsnumber + oInvoicelist[k].BillAmt__IM_BillAmt.ToString();
                                }
                                else
                                {
                                    Smsnumber = Smsnumber + SMS_Tamplate2;
                                    SMS_Tamplate2 = "";
                                }
                            }
                            // The loop ends as soon as the remainder holds no '@'.
                            start = SMS_Tamplate2.Contains('@');
                            iStart++;
                        }
                        // The SMS folder is created under the application's base directory when it
                        // is missing. Outbox is created only in the same pass that creates SMS.
                        String strPath = AppDomain.CurrentDomain.BaseDirectory;
                        if (!Directory.Exists(strPath + "\\SMS"))
                        {
                            Directory.CreateDirectory(strPath + "\\SMS");
                            if (!Directory.Exists(strPath + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(strPath + "\\SMS\\Outbox");
                            }
                        }

                        // The timestamp is the current date and time in the form yyyyMMdd_HHmmss,
                        // with each part padded to two digits except the year.
                        String csvLog = (DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00")
                            + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00"));

                        // Adding the invoice number keeps files written in the same second apart.
                        // The name reads CmpCode_timestamp_InvNo.csv.
                        string Myfilepath = strPath + "SMS\\" + Program.CmpCode.ToString() + "_" + csvLog + "_" + oInvoicelist[k].InvNo__IM_InvNo.ToString() + ".csv";

                        // FileMode.Create replaces any existing file with the same name.
                        FileStream fileStream = new FileStream(Myfilepath, FileMode.Create, FileAccess.Write);
                        StreamWriter filestreamWriter = new StreamWriter(fileStream);
                        filestreamWriter.WriteLine(Smsnumber);
                        // Closing the StreamWriter flushes the line and closes the underlying
                        // FileStream.
                        filestreamWriter.Close();
                    }

                    // This message appears once, after every invoice's file has been written.
                    MessageBox.Show("Success......");
                }
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Payment days accept only digits and backspace. Unlike KeyPressValidation, no decimal
        /// point is allowed.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The grid refreshes on a cash/credit change only when FilterFlag is "T".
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The same FilterFlag gate applies here: a new choice refreshes the grid only when
        /// FilterFlag is "T".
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
