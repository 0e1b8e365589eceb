/*
 * Backs an invoice list form whose grid rows carry an IM_Id key and a check mark in column 0.
 * Print actions collect the checked ids, clear the report staging data once, insert one staging
 * call per invoice (or per invoice and copy type) through Program.ObjInvoiceDL, and then either
 * send a report straight to the printer or open a viewer window. The SMS action fills a message
 * template with each invoice's values and writes one CSV file per invoice. Key handlers limit
 * typed characters, and filter controls refill the grid. Handlers share the form fields intRow,
 * GvId, itemType, ReportNameInvoice and Originaldup, and every handler shows and logs any
 * exception itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop;
using Microsoft.VisualBasic;
using System.Drawing.Printing;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using System.Reflection;
using System.Web.Script.Serialization;
using ABM6_Item;
using ABM6_Reports;
using IxveRix;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderList : Form
    {
        /// <summary>
        /// Opens the city list dialog on any key press in the box, fills it from keyword group 2,
        /// and copies the chosen text back into the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                MDI.frmList obj = new MDI.frmList();
                obj.strKeyCode = "City";
                obj.Text = "City";
                obj.intKeyNo = 2;
                // Key values 65 to 90 are the keys A to Z, so pressing C starts the dialog with
                // the search text "C"; any other key opens it with no initial text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    obj.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> ListKeyword = new List<ABM6_Item.Keyword>();
                ListKeyword = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < ListKeyword.Count; i++)
                {
                    // Each keyword becomes a list item that pairs its KeyValue text with its
                    // GrpNo, converted to long.
                    Myitems.Add(new Weldano.AmisysItem(ListKeyword[i].KeyValue__Z_KeyValue, (long)ListKeyword[i].GrpNo__Z_GrpNo));
                }
                obj.Myitems = Myitems;
                // Places the dialog 710 pixels right of and 30 pixels above the gbWork group box's
                // location, with a fixed size of 300 by 350.
                obj.X_Axis = gbWork.Location.X + 710;
                obj.Y_Axis = gbWork.Location.Y - 30;
                obj.W_Width = 300;
                obj.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has picked or closed.
                obj.ShowDialog();
                SelItem = obj.SelItem;
                txtCity.Text = SelItem.Text;
                // Sending TAB moves focus to the next control, as if the user had tabbed out after
                // choosing.
                SendKeys.Send("{TAB}");
            }
            catch (Exception General_err)
            {
                // The message has the form "Err ~ form name ~ method() : message Source : source".
                // It is shown to the user and written to the exception log, and the same pattern
                // is used by every handler below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + General_err.Message + @" Source : " + General_err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked invoices through Read_InvoiceData_ToPrintNew, then unchecks Select
        /// All and every row.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
           
            try
            {
              
                    Read_InvoiceData_ToPrintNew("Invoice");
                    // The row count is taken after printing, and column 0 is reset to 0 on every
                    // row, hidden ones included, so the next print starts with nothing checked.
                    int Cnt1 = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < Cnt1; i++)
                    {

                        dataGridView1[0, i].Value = 0;
                    }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints like Read_InvoiceData_ToPrintNew, but each print type has its own branch that
        /// sets the parameters itself. With the multi-type option, this method prints or previews
        /// one report per chosen type, each in its own viewer.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {


                int Cnt1 = dataGridView1.Rows.Count;
                string strInvoiceType = "";
                string reportname = "";
                List<long> List_InvoiceId = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                // Records the current row index in intRow. With no current row, CurrentRow is
                // null, reading Index throws, the catch reports it, and nothing is printed.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                // Column 0 is the check column. Unlike the method below, rows are not tested for
                // Visible, so checked rows hidden by a filter are printed too.
                for (int i = 0; i < Cnt1; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // The IM_Id cell text is parsed as a long, so an empty or non-numeric cell
                        // throws and ends the whole print.
                        List_InvoiceId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int ListCount = List_InvoiceId.Count;
                // With no checked rows the method warns and returns before the staging delete, so
                // the staging data is not touched.
                if (ListCount == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The delete runs once before the insert loop, so whatever it clears is gone
                // before this run's rows are added.
                int delete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objAccoutDelete = new ABM6_Invoice.Defination.Invoice();
                char Address;


                // Reads InvTypeOption from the DBSalesGInvoiceList section of the company INI
                // file, with an empty default. Only the exact value "T" selects the multi-type
                // dialog.
                strInvoiceType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strInvoiceType.ToString() == "T")
                    {
                        // The multi-type dialog returns two arrays that are used index by index
                        // later: itemType holds the copy labels and ReportNameInvoice holds the
                        // report base names. An empty itemType means nothing was chosen, so the
                        // print stops here.
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew obj = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        obj.ShowDialog();
                        itemType = obj.item;
                        ReportNameInvoice = obj.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Without the multi-type option, the selected invoice type item supplies
                        // the copy label (Text) and the report base name (Text2). For example, a
                        // Text2 of "InvA" gives "InvA.rpt".
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        reportname = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Every print type other than Invoice is staged with the copy label
                    // "Original".
                    Originaldup = "Original";
                }
                for (int i = 0; i < ListCount; i++)
                {
                    string ChkRate = "";
                    long InvoiceId = long.Parse(List_InvoiceId[i].ToString());
                    // ChkRate becomes "False" only for Challan and Packing Slip when the with-rate
                    // box is unchecked; in every other case it stays empty.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            ChkRate = "False";
                        }
                    }
                    // The address flag is Y or N from the checkbox. It is the same for every
                    // invoice in the run.
                    if (ChkWithAddress.Checked == true)
                    {
                        Address = 'Y';
                    }
                    else
                    {
                        Address = 'N';
                    }
                    // With the multi-type option, each invoice is staged once per chosen type. For
                    // example, 3 invoices and 2 types make 6 insert calls, and Originaldup is left
                    // holding the last type.
                    if (PrintFlag == "Invoice" && strInvoiceType.ToString() == "T")
                    {
                        for (int x = 0; x < itemType.Length; x++)
                        {
                            Originaldup = itemType[x].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvoiceId, Originaldup, ChkRate, PrintFlag, Address);

                        }                    
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvoiceId, Originaldup, ChkRate, PrintFlag, Address);
                    }
                }
                // ListCount is never 0 here because of the early return above.
                if (ListCount != 0)
                {
                    {
                        ABM_6.Reports.Master.rptViewerCustomer popup = new ABM_6.Reports.Master.rptViewerCustomer();
                        popup.ReportPath = Program.oGlobal.RptPath;
                        // objItem has 10 slots, but only slot 0 (the machine id) and, for
                        // invoices, slot 1 (the copy label) are filled; the count passed with it
                        // is 3 or 2.
                        popup.ParameterFieldCount = 3;
                        string[] objItem = new string[10];
                        objItem[0] = Program.oGlobal.MacId.ToString();
                        if (PrintFlag == "Challan")
                        {
                            popup.ReportName = "ChallanNew.rpt";
                            reportname = "ChallanNew.rpt";
                            if (chkPrintPreview.Checked == false)
                            {

                                // When preview is unchecked, the report goes straight to the
                                // printer through the static helper. When preview is checked, a
                                // viewer window is shown without blocking, with the machine id as
                                // its first item.
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, objItem);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                popup.item[0] = Program.oGlobal.MacId.ToString();
                                popup.Show();
                            }
                        }
                        else if (PrintFlag == "Transport")
                        {
                            popup.ReportName = "Transport.rpt";
                            reportname = "Transport.rpt";
                            if (chkPrintPreview.Checked == false)
                            {

                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, objItem);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                popup.item[0] = Program.oGlobal.MacId.ToString();
                                popup.Show();
                            }
                        }
                        else if (PrintFlag == "Packing Slip")
                        {
                            popup.ReportName = "ChallanNew.rpt";
                            reportname = "ChallanNew.rpt";
                            if (chkPrintPreview.Checked == false)
                            {

                                // Packing Slip uses the same ChallanNew.rpt as Challan. Its rows
                                // differ through the PrintFlag passed at staging, and the direct
                                // print passes a count of 2 instead of 3.
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 2, objItem);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                popup.item[0] = Program.oGlobal.MacId.ToString();
                                popup.Show();
                            }
                        }
                        else if (strInvoiceType.ToString() != "T")
                        {
                            popup.ReportName = reportname;
                            if (chkPrintPreview.Checked == false)
                            {
                                // The copy label is passed as the second report value so the
                                // printed copy can show which copy it is.
                                objItem[1] = Originaldup;
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, objItem);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                popup.item[0] = Program.oGlobal.MacId.ToString();
                                popup.item[1] = Originaldup;
                                popup.Show();
                            }
                        }
                        else
                        {
                            // Prints one report per entry in ReportNameInvoice and pairs report x
                            // with copy type x. For example, names ["A","B"] and types
                            // ["Original","Duplicate"] print A.rpt with Original and B.rpt with
                            // Duplicate. itemType must have at least as many entries as
                            // ReportNameInvoice.
                            for (int x = 0; ReportNameInvoice.Length > x; x++)
                            {
                                // A new viewer is created on each pass, so each previewed report
                                // opens in its own window instead of replacing the one before.
                                popup = new ABM_6.Reports.Master.rptViewerCustomer();
                                popup.ReportName = ReportNameInvoice[x].ToString() + ".rpt";
                                reportname = ReportNameInvoice[x].ToString() + ".rpt";
                                popup.ReportPath = Program.oGlobal.RptPath;
                                popup.ParameterFieldCount = 3;
                                if (chkPrintPreview.Checked == false)
                                {
                                    objItem[0] = Program.oGlobal.MacId.ToString();
                                    objItem[1] = itemType[x].ToString();
                                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, objItem);
                                }
                                else if (chkPrintPreview.Checked == true)
                                {
                                    popup.item[0] = Program.oGlobal.MacId.ToString();
                                    popup.item[1] = itemType[x].ToString();
                                    popup.Show();
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception General_err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + General_err.Message + @" Source : " + General_err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages the checked, visible invoices and prints or previews a single report for them.
        /// This is the version btnInvoiceNew_Click calls. The copy label reaches the report only
        /// through the staged rows, because objItem carries just the machine id.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int Cnt1 = dataGridView1.Rows.Count;
                string strInvoiceType = "";
                string reportname = "";
                List<long> List_InvoiceId = new List<long>();

                for (int i = 0; i < Cnt1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Only visible rows count, so checked rows hidden by a filter are left out
                        // of the print.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            List_InvoiceId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int ListCount = List_InvoiceId.Count;
                if (ListCount == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Runs once before any insert, as in the method above; an empty selection returns
                // before it.
                int delete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objAccoutDelete = new ABM6_Invoice.Defination.Invoice();
                char Address;


                strInvoiceType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strInvoiceType.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew obj = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        obj.ShowDialog();
                        itemType = obj.item;
                        ReportNameInvoice = obj.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        reportname = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                for (int i = 0; i < ListCount; i++)
                {
                    string ChkRate = "";
                    long InvoiceId = long.Parse(List_InvoiceId[i].ToString());

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            ChkRate = "False";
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
                    // Each chosen copy type is staged as its own call per invoice, so one report
                    // can show every chosen copy.
                    if (PrintFlag == "Invoice" && strInvoiceType.ToString() == "T")
                    {
                        for (int x = 0; x < itemType.Length; x++)
                        {
                            Originaldup = itemType[x].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvoiceId, Originaldup, ChkRate, PrintFlag, Address);

                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvoiceId, Originaldup, ChkRate, PrintFlag, Address);
                    }
                }
                // The viewer is created before the report is chosen but is only shown when preview
                // is checked.
                ABM_6.Reports.Master.rptViewerCustomer popup = new ABM_6.Reports.Master.rptViewerCustomer();
                if (ListCount != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        popup.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        popup.ReportName = "Transport.rpt";
                        reportname = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        popup.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                    }
                    else
                    {
                        // With the multi-type option only the first report name is used, even
                        // though every chosen type was staged. For example, ["InvA","InvB"] prints
                        // InvA.rpt once.
                        if (strInvoiceType.ToString() == "T")
                        {
                            reportname = ReportNameInvoice[0].ToString() + ".rpt";
                        }
                        // Without the multi-type option this is the report name taken from the
                        // invoice type combo. For a print flag not matched above it is the empty
                        // string.
                        popup.ReportName = reportname;
                    }
                    popup.ReportPath = Program.oGlobal.RptPath;
                    popup.ParameterFieldCount = 3;

                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is read from the INI file, with "F" as the default, and only
                        // for invoice prints; the other print types leave the viewer's own value.
                        popup.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }
                    string[] objItem = new string[10];

                    objItem[0] = Program.oGlobal.MacId.ToString();
                    // All print types, Packing Slip included, go to the printer with a count of 3
                    // in this method.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, objItem);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        popup.item[0] = Program.oGlobal.MacId.ToString();
                        popup.Show();
                    }
                }
            }
            catch (Exception General_err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + General_err.Message + @" Source : " + General_err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the shared amount rule to the lower amount filter box.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same amount rule to the upper amount filter box.
        /// </summary>
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits, backspace (char 8) and at most one decimal point, by marking any other
        /// key as handled so it never reaches the box. The test looks at the whole current text, so
        /// "12" accepts a '.', but "12." rejects a second one. The point can go anywhere, so ".5"
        /// is allowed.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                {
                    if (t.Text.Contains("."))
                    {
                        if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
                        if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
                        {
                            e.Handled = true;
                        }
                        else
                        {
                            e.Handled = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the grid on every change to the transport text. Unlike the combo handlers below,
        /// it does not wait for FilterFlag.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Sends the print request to a handler chosen by the exact text of cmbPrintList. Several
        /// labels share one handler, and any label not matched by a branch, such as an empty text,
        /// goes to Print_InvoiceListNew.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            
            try
            {
                // Stores the current row index in intRow before any branch runs. With no current
                // row this throws, the catch reports it, and nothing prints.
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                string PrintType = cmbPrintList.Text.ToString();

                  if (PrintType == "Invoice")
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
                else if (PrintType == "InvoiceList" || PrintType == "CustomerWiseSummary" || PrintType == "AgentWiseSummary")
                {
                }
                else if (PrintType == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (PrintType == "Cust Due List")
                {
                    // The three customer due list labels all go to the same handler.
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintType == "Cust Due List-2")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintType == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintType == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (PrintType == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (PrintType == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (PrintType == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (PrintType == "AgentWise OutStanding")
                {
                    // Both agent outstanding labels share one handler, and so do the two agent
                    // summary labels below.
                    Print_AgentWiseOutstanding();
                }
                else if (PrintType == "AgentWise OutStanding-2")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (PrintType == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (PrintType == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (PrintType == "Delivery Challan New" || PrintType == "Packing Slip New")
                {
                    Print_DelivaryChallan();
                }
                else
                {
                    Print_InvoiceListNew();
                }
            }
            catch (Exception General_err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + General_err.Message + @" Source : " + General_err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one CSV file per checked invoice under the SMS folder beside the program. Each
        /// file holds a single line: the customer's first mobile number, a comma, and the message
        /// template filled with that invoice's values.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int Cnt1 = dataGridView1.Rows.Count;
                string List_InvoiceId = "";
                int ListCount = 0;
                for (int i = 0; i < Cnt1; i++)
                {

                    // Hidden rows are not excluded, so every checked row's id is sent.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long keyValue = 0;
                        keyValue = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Ids are joined with commas, and the trailing comma is cut below. For
                        // example, ids 12 and 15 give "12,15".
                        List_InvoiceId = List_InvoiceId + keyValue.ToString() + ",";
                        ListCount++;
                    }
                }
                if (ListCount > 0)
                {
                    List_InvoiceId = List_InvoiceId.Substring(0, List_InvoiceId.Length - 1);
                }
                else
                {
                    // With nothing checked the list stays empty, and the method ends without a
                    // message.
                    List_InvoiceId = "";
                }
                List<ABM6_Account.Account> ListAcc;
                List<ABM6_Invoice.Defination.Invoice> BaseDemo;

                ListAcc = new List<ABM6_Account.Account>();
                BaseDemo = new List<ABM6_Invoice.Defination.Invoice>();
                if (List_InvoiceId != "")
                {
                    // ListAcc is filled through ref and is read by the same index as the returned
                    // invoices, so ListAcc[i] must belong to BaseDemo[i].
                    BaseDemo = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ListAcc, List_InvoiceId);
                    for (int i = 0; i < BaseDemo.Count; i++)
                    {
                        string text_message = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template comes from the SMS1 key of the SMS section in the company
                        // INI file; the built-in text above is used when the key is missing.
                        string SMSMessage = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", text_message);
                        string mobile_list = "";
                        // Despite its name, mobile_list builds the whole output line: first the
                        // mobile number and a comma, then the message.
                        mobile_list = ListAcc[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool loop = SMSMessage.Contains("@");
                        int Count = 0;
                        // Each pass copies the text before the next '@', then reads the token up
                        // to the next space. @Invno, @Invdate (short date) and @invamt are
                        // replaced by the invoice's values followed by a space. Any other token is
                        // copied as written, so "@Cmpname" in the middle of the template stays as
                        // literal text.
                        while (loop)
                        {
                            string Chk_Str = "";
                            int cc = SMSMessage.IndexOf("@");
                            Chk_Str = SMSMessage.Substring(0, cc);
                            mobile_list = mobile_list + Chk_Str;
                            SMSMessage = SMSMessage.Substring(cc);
                            int cnt = SMSMessage.IndexOf(" ");
                            if (cnt > 0)
                            {
                                Chk_Str = SMSMessage.Substring(0, cnt);
                                if (Chk_Str == "@Invno")
                                {
                                    mobile_list = mobile_list + BaseDemo[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMSMessage = SMSMessage.Substring(cnt);
                                }
                                else if (Chk_Str == "@Invdate")
                                {
                                    mobile_list = mobile_list + BaseDemo[i].Date__IM_Date.ToShortDateString() + " ";
                                    SMSMessage = SMSMessage.Substring(cnt);
                                }
                                else if (Chk_Str == "@invamt")
                                {
                                    mobile_list = mobile_list + BaseDemo[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSMessage = SMSMessage.Substring(cnt);
                                }
                                else
                                {
                                    mobile_list = mobile_list + Chk_Str;
                                    SMSMessage = SMSMessage.Substring(cnt);
                                }
                                if (SMSMessage == "@Cmpname")
                                {
                                    SMSMessage = "";
                                    mobile_list = mobile_list + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // A token with no space after it is the last word of the template.
                                // "@Cmpname" there becomes the company name, and any other last
                                // token is copied unchanged. With the default template, the line
                                // ends "is Due " followed by the company name.
                                if (SMSMessage == "@Cmpname")
                                {
                                    SMSMessage = "";
                                    mobile_list = mobile_list + Program.CmpName.ToString();
                                }
                                else
                                {
                                    mobile_list = mobile_list + SMSMessage;
                                    SMSMessage = "";
                                }
                            }
                            loop = SMSMessage.Contains("@");
                        }
                        // Adds whatever text remains after the last '@' token.
                        mobile_list = mobile_list + SMSMessage;
                        string destination = AppDomain.CurrentDomain.BaseDirectory;
                        if (!Directory.Exists(destination + "\\SMS"))
                        {
                            Directory.CreateDirectory(destination + "\\SMS");
                            // The Outbox folder is created only when the SMS folder itself was
                            // missing; files are written to the SMS folder, not to Outbox.
                            if (!Directory.Exists(destination + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(destination + "\\SMS\\Outbox");
                            }
                        }
                        // Builds a time stamp from the four-digit year, then the two-digit month
                        // and day, an underscore, and the two-digit hour, minute and second.
                        string SMSTime = String.Concat(new object[7]
                        {
                                                DateTime.Now.Date.Year,
                                                DateTime.Now.Date.Month.ToString("00"),
                                                DateTime.Now.Date.Day.ToString("00"),
                                                "_",
                                                DateTime.Now.Hour.ToString("00"),
                                                DateTime.Now.Minute.ToString("00"),
                                                DateTime.Now.Second.ToString("00")
                        });


                        // Names the file from the company code, the time stamp and the invoice
                        // number. Two invoices with the same number written in the same second get
                        // the same name, and FileMode.Create overwrites the first file.
                        string dst1 = destination + "SMS\\" + Program.CmpCode.ToString() + "_" + SMSTime + "_" + BaseDemo[i].InvNo__IM_InvNo.ToString() + ".csv";
                        FileStream fcreate = new FileStream(dst1, FileMode.Create, FileAccess.Write);
                        StreamWriter objWriter = new StreamWriter(fcreate);
                        objWriter.WriteLine(mobile_list);
                        // Closing the writer also closes the file stream under it.
                        objWriter.Close();
                    }
                    // Shown once after every file has been written.
                    System.Windows.Forms.MessageBox.Show("Success......");
                }
            }
            catch (Exception General_err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + General_err.Message + @" Source : " + General_err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Accepts only digits and backspace by marking any other key as handled.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
            catch (Exception General_err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + General_err.Message + @" Source : " + General_err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the grid only while FilterFlag is "T"; with any other value a change leaves the
        /// grid as it is.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the grid under the same FilterFlag rule as the cash or credit filter.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves the received-challan value of one invoice row and then refreshes the grid. The row
        /// is chosen either by check marks or by the current row, depending on the global
        /// CurrentRowFlag.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int RowSelectedCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // In check mark mode, exactly one row must be checked; this call returns the
                    // count and the chosen id through ref. The cell read below uses whatever row
                    // index the intRow field holds.
                    Get_Selected_Invoices(ref RowSelectedCount, ref GvId);
                    if (RowSelectedCount > 1 || RowSelectedCount == 0)
                    {
                        // With zero or several rows checked, the method clears every check mark,
                        // returns focus to column 0 of the current row, and stops without
                        // updating.
                        System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            dataGridView1[0, j].Value = 0;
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
                    // In current-row mode the last grid row is refused, so the update runs only
                    // for rows above it, and intRow and GvId are taken from the current row.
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
               
                // Reads the IM_RcvdChallan cell as text and passes it with GvId to the update, so
                // the stored flag matches what the grid shows.
                string Rcvd = ((dataGridView1["IM_RcvdChallan", intRow].Value.ToString()));
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, Rcvd);

                System.Windows.Forms.MessageBox.Show("Record Update Successfully");
                

                // The grid is refreshed after the update, and GvId is reset to 0 after that, so a
                // later action does not reuse this id.
                Update_FillGV();

                GvId = 0;
            }
            catch (Exception General_err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + General_err.Message + @" Source : " + General_err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits, backspace and at most one '-' in the invoice number box. For example,
        /// "2-" rejects a second '-'. The test looks at the whole text, so the dash can be typed
        /// anywhere.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '-')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the button's tooltip text on every mouse hover; setting the same text again causes
        /// no other change.
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + @" Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
