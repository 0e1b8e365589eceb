/*
 * Prints or previews the invoice, challan, transport and packing-slip reports for rows checked in
 * dataGridView1. It also writes one SMS text file per selected invoice, stores the
 * received-challan flag and agent commission, and filters keystrokes in several text boxes. Both
 * print methods follow one order: collect IM_Id values from checked rows, clear the report staging
 * table, choose copy types, insert staging rows through Program.ObjInvoiceDL for each invoice and
 * type, then pass the machine id to rptViewerCustomer to print directly or to preview. The form
 * fields itemType, ReportNameInvoice, Originaldup, intRow and GvId carry values between these
 * steps and between handlers. Each method with a body wraps it in a try whose catch shows the
 * exception text and writes it to the exception log.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Weldano;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressOrderList : Form
    {
        #region Print

        /// <summary>
        /// Collects the checked rows' IM_Id values, regardless of whether the row is visible, and
        /// fills the report staging table for this machine. It then prints or previews one report
        /// per PrintFlag. For invoices it prints one report per type chosen in frmInvoiceMultiTypeNew.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            #region Try

            try
            {
                // Rows.Count covers every grid row, hidden rows included, so the scan below can
                // pick up checked rows the user cannot currently see.
                int TotalRow = dataGridView1.Rows.Count;
                string InvoiceFlag = "";
                string rptName = "";
                // Despite its name, this list holds invoice ids from the IM_Id column, in grid row
                // order, and the staging inserts follow that same order.
                List<long> DeliverySlipNo = new List<long>();                
                DataGridViewRow drow = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell. .Index then throws, and
                // the catch reports it before any selection check.
                drow = dataGridView1.CurrentRow;
                // intRow is a form field, and btnRCVD_Click later reads it as its row index. This
                // method only stores it and never reads it back.
                intRow = drow.Index;

                for (int i = 0; i < TotalRow; i++)
                {
                    // Column 0 is the check-box column. Convert.ToBoolean returns false for a null
                    // cell value, so rows whose box was never touched are skipped like unchecked
                    // ones.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // long.Parse throws when the IM_Id cell is empty or not numeric. The whole
                        // print then stops in the catch before the staging table has been touched.
                        DeliverySlipNo.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }

                int TotalItem = DeliverySlipNo.Count;
                // Returning here leaves the staging table as it was, because the delete only runs
                // after a non-empty selection has been confirmed.
                if (TotalItem == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Clears the report staging rows before inserting. It must run before the insert
                // loop, or rows from the previous print would appear in this report.
                int retVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice Invoice = new ABM6_Invoice.Defination.Invoice();
                // ADD is overwritten from ChkWithAddress for every invoice in the loop below.
                // Since at least one invoice is always present by then, its starting value never
                // reaches an insert.
                char ADD = 'T';

                #region Print New

                // InvTypeOption "T" makes the user pick one or more copy types in a dialog. Any
                // other value takes a single type and report from cmbInvoiceType.
                InvoiceFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                // Only the invoice print lets the user choose copy types. Challan, transport and
                // packing slip always stage their rows under one fixed copy text.
                if (PrintFlag == "Invoice")
                {
                    // INIRead is given an empty fallback. A company INI without the InvTypeOption
                    // key therefore takes the combo-box branch, the same as any value other than
                    // "T".
                    if (InvoiceFlag.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew fm1 = new frmInvoiceMultiTypeNew();
                        // ShowDialog blocks until the dialog closes. Only after that are its item
                        // and ReportNameInvoice arrays copied into the form fields that the insert
                        // loop and the print section both read.
                        fm1.ShowDialog();
                        itemType = fm1.item;
                        ReportNameInvoice = fm1.ReportNameInvoice;
                        // An empty selection in the dialog cancels printing, after the staging
                        // table has already been cleared.
                        if (itemType.Length == 0 && PrintFlag == "Invoice")
                        {
                            return;
                        }
                    }
                    else
                    {
                        // The selected combo entry supplies the copy text through Text and a
                        // report file name without extension through Text2. The cast throws when
                        // nothing is selected in cmbInvoiceType, and the catch reports it after
                        // the staging table was cleared.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        rptName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Every non-invoice print stages its rows with the copy text "Original",
                    // whatever cmbInvoiceType shows.
                    Originaldup = "Original";
                }
                #endregion Print New


                // Runs once per selected invoice. chkwithRate and ChkWithAddress are read on every
                // pass, but nothing in the loop changes them, so every invoice in one print gets
                // the same rate and address flags.
                for (int i = 0; i < TotalItem; i++)
                {
                    string WithRate = "";
                    long Id = long.Parse(DeliverySlipNo[i].ToString());

                    // WithRate stays empty for invoices and transport slips. For challans and
                    // packing slips it also stays empty while chkwithRate is checked. Only an
                    // unchecked box sends "False" to the insert.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            WithRate = "False";
                        }
                    }

                    // The address flag is 'Y' when ChkWithAddress is checked and 'N' otherwise,
                    // and it is passed unchanged to each insert for this invoice.
                    if (ChkWithAddress.Checked)
                    {
                        ADD = 'Y';
                    }
                    else
                    {
                        ADD = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // One staging insert per copy type, so two chosen types produce two row
                        // sets per invoice, told apart by the Originaldup text.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            // Example: three selected invoices and two chosen types give six
                            // inserts, each tagged with one copy type. With no types chosen the
                            // dialog branch has already returned, so this loop never runs empty
                            // for a dialog selection.
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, WithRate, PrintFlag, ADD);
                        }
                    }
                    else
                    {
                        // Non-invoice prints insert once per invoice, so three selected invoices
                        // give exactly three inserts, all tagged "Original".
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, WithRate, PrintFlag, ADD);

                    }
                }


                #region Print
                // At this point TotalItem is at least one, because an empty selection returned
                // before the delete, so this block runs on every path that gets this far.
                if (TotalItem != 0)
                {
                    // This viewer serves the challan, transport and packing-slip branches. The
                    // invoice branch builds a fresh viewer for each report instead of reusing this
                    // one.
                    rptViewerCustomer View = new rptViewerCustomer();
                    View.ReportPath = Program.oGlobal.RptPath;
                    View.ParameterFieldCount = 3;
                    // Parameter array for direct printing. Slot 0 always gets the machine id, slot
                    // 1 is filled only in the invoice branch, and the remaining slots stay null.
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        View.ReportName = "ChallanNew.rpt";
                        rptName = "ChallanNew.rpt";
                        // The else-if repeats the opposite test of the same check box, so exactly
                        // one of direct print or preview runs for each report.
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            // Preview writes the machine id into the viewer's own item array,
                            // while direct printing uses the local array passed to the static
                            // MyDirect_PrintToPrinter.
                            View.item[0] = Program.oGlobal.MacId.ToString();
                            View.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        // Transport has its own report file. It uses the same three-parameter
                        // direct print and the same preview setup as the challan.
                        View.ReportName = "Transport.rpt";
                        rptName = "Transport.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            View.item[0] = Program.oGlobal.MacId.ToString();
                            View.Show();
                        }

                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        // Packing slip reuses the challan report file. What it shows apart from a
                        // challan comes only from the PrintFlag value passed to each staging
                        // insert.
                        View.ReportName = "ChallanNew.rpt";
                        rptName = "ChallanNew.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            // Packing slip passes 2 as the parameter count where the other reports
                            // pass 3, with the same ChallanNew.rpt.
                            rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 2, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            View.item[0] = Program.oGlobal.MacId.ToString();
                            View.Show();
                        }
                    }
                    else
                    {
                        // ReportNameInvoice and itemType are indexed together, so the dialog must
                        // return them with the same length and order. item[1] carries the copy
                        // type so each report only shows its own rows.
                        for (int r = 0; ReportNameInvoice.Length > r; r++)
                        {
                            // A new viewer per report, so each preview keeps its own report name
                            // and its own copy-type parameter instead of sharing one object.
                            View = new rptViewerCustomer();
                            View.ReportName = ReportNameInvoice[r].ToString() + ".rpt";
                            rptName = ReportNameInvoice[r].ToString() + ".rpt";
                            View.ReportPath = Program.oGlobal.RptPath;
                            View.ParameterFieldCount = 3;
                            if (!chkPrintPreview.Checked)
                            {
                                // The local item array is reused across passes, and slot 1 is
                                // overwritten each time. With two chosen types, the first report
                                // prints with itemType[0] and the second with itemType[1].
                                item[0] = Program.oGlobal.MacId.ToString();
                                item[1] = itemType[r].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, item);
                            }
                            else if (chkPrintPreview.Checked)
                            {
                                // In preview mode each pass opens a separate viewer, so two chosen
                                // types open two preview windows.
                                View.item[0] = Program.oGlobal.MacId.ToString();
                                View.item[1] = itemType[r].ToString();
                                View.Show();
                            }
                        }
                    }

                }
                #endregion Print

            }
            #endregion Try
            #region Catch

            catch (Exception ex)
            {
                // The log text joins the form name, the running method's name from reflection, the
                // exception message and its source. Every catch in this file builds it the same
                // way.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion Catch

        }



        /// <summary>
        /// Same as Read_InvoiceData_ToPrintNew1, except that only checked rows that are also
        /// visible are printed. For invoices only ReportNameInvoice[0] is used, as one report
        /// covering all chosen types, with ExportFlag taken from the INI file.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            #region Try

            try
            {
                int TotalRow = dataGridView1.Rows.Count;
                string InvoiceFlag = "";
                string rptName = "";
                List<long> InvoiceNo = new List<long>();
                for (int i = 0; i < TotalRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Rows whose Visible is false are left out even when their box is checked.
                        // This is the only difference in how this method collects ids.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            InvoiceNo.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int TotalItem = InvoiceNo.Count;
                if (TotalItem == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The delete runs after the selection check and before the copy-type dialog. An
                // empty dialog choice below therefore still leaves the staging table cleared.
                int retVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice Invoice = new ABM6_Invoice.Defination.Invoice();
                char ADD = 'T';

                #region Print Invoice

                InvoiceFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (InvoiceFlag.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew fm1 = new frmInvoiceMultiTypeNew();
                        fm1.ShowDialog();
                        itemType = fm1.item;
                        ReportNameInvoice = fm1.ReportNameInvoice;
                        // PrintFlag is already known to be "Invoice" inside this branch, so only
                        // the length of the dialog's selection is tested.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        rptName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                #endregion Print Invoice



                // Staging follows the same rules as in Read_InvoiceData_ToPrintNew1: one insert
                // per invoice, or one per invoice and chosen type for invoices.
                for (int i = 0; i < TotalItem; i++)
                {
                    string WithRate = "";
                    long Id = long.Parse(InvoiceNo[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            WithRate = "False";
                        }
                    }


                    if (ChkWithAddress.Checked)
                    {
                        ADD = 'Y';
                    }
                    else
                    {
                        ADD = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // Every chosen type is staged here, yet only one report is printed below.
                        // That single report has to present the rows of all staged types.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, WithRate, PrintFlag, ADD);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, WithRate, PrintFlag, ADD);
                    }
                }


                #region Print
                // A single viewer is created before the branch and shared by whichever report the
                // branch picks.
                rptViewerCustomer View = new rptViewerCustomer();
                if (TotalItem != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        View.ReportName = "ChallanNew.rpt";
                        rptName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        View.ReportName = "Transport.rpt";
                        rptName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        View.ReportName = "ChallanNew.rpt";
                        rptName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // When InvTypeOption is not "T", ReportNameInvoice keeps whatever value an
                        // earlier dialog left. It may also be null, in which case this line
                        // throws.
                        View.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        rptName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    // Path and parameter count are set once after the branch, so every report type
                    // gets the same values.
                    View.ReportPath = Program.oGlobal.RptPath;
                    View.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // Only invoices read ExportFlag, with "F" when the key is missing. Other
                        // report types never set it on the viewer.
                        View.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "ExportFlag", "F");
                    }


                    // Only slot 0 is filled. No copy type goes in slot 1, unlike the multi-report
                    // path in Read_InvoiceData_ToPrintNew1.
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (!chkPrintPreview.Checked)
                    {
                        // Direct print passes three parameters for every report type here, packing
                        // slip included.
                        rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        View.item[0] = Program.oGlobal.MacId.ToString();
                        View.Show();
                    }
                }
                #endregion Print
            }
            #endregion Try
            #region Catch

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion Catch

        }

        #endregion Print


        #region Event

        /// <summary>
        /// Delegates to KeyPressValidation, so this amount filter accepts digits, backspace and at
        /// most one decimal point typed in.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            #region Try

            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            #endregion Try
            #region Catch

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion Catch

        }

        /// <summary>
        /// Same filter as the lower amount bound, so both ends of the amount range accept the same
        /// characters.
        /// </summary>
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            #region Try

            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            #endregion Try
            #region Catch

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion Catch

        }

        /// <summary>
        /// Allows digits and backspace, plus one '.' while the text has none yet. The check looks
        /// at the existing text, not the caret position, so pasted text is not filtered.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            #region Try

            try
            {
                #region If

                // Whether a dot may be typed depends only on whether the current text already
                // holds one. Example: in "12.5" a typed '.' is refused, while in "125" it is
                // accepted.
                if (t.Text.Contains('.'))
                {
                    #region Value

                    // 48–57 are the ASCII digits, 8 is backspace, and 46 below is '.'.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        // Setting Handled to true makes the TextBox drop the typed character.
                        // Handled false lets it through.
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }

                    #endregion Value

                }

                #endregion If

                #region Else

                else
                {
                    #region Value

                    // Before any dot exists, digits, backspace and '.' pass. Every other key,
                    // including '-' and letters, is dropped.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }

                    #endregion Value

                }

                #endregion Else

            }
            #endregion Try
            #region Catch

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion Catch

        }
        /// <summary>
        /// Reloads the grid on every change to the transport text. Unlike the combo-box filters, it
        /// has no FilterFlag gate, so it also fires while the form is being set up.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            #region Try

            try
            {
                Fill_InviceGridView();
            }
            #endregion Try
            #region Catch

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion Catch

        }
        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Routes by the cmbPrintList text. The InvoiceList, CustomerWiseSummary and
        /// AgentWiseSummary entries do nothing, and any text not listed falls through to
        /// Print_InvoiceListNew.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            #region Try

            try
            {
                // intRow is set from CurrentRow before dispatch. This throws when the grid has no
                // current row, so nothing prints.
                DataGridViewRow drow = new DataGridViewRow();
                drow = dataGridView1.CurrentRow;
                intRow = drow.Index;
                // PrintType holds the same text as cmbPrintList.Text, and the tests below use
                // either one interchangeably.
                string PrintType = cmbPrintList.Text.ToString();
                // Each test is an exact, case-sensitive match. An entry in cmbPrintList spelled
                // any other way falls through to the final else and prints the invoice list.
                if (PrintType == "Invoice")
                {
                    // Invoice printing goes through btnPrint_Click1 with the same sender and event
                    // arguments.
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
                    // "Cust Due List" and "CustWise Outstanding" both route to the same button
                    // handler.
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintType == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintType == "Delivery Challan")
                {
                    // Delivery Challan, Transport and Packing Slip each hand off to their own
                    // button handler instead of calling a print method directly.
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
                    Print_AgentWiseOutstanding();
                }
                else if (PrintType == "AgentWise CustList")
                {
                    // "AgentWise CustList" and "Agent Summary" share the same print method.
                    Print_AgentWiseCustSumary();
                }
                else if (PrintType == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (PrintType == "Delivery Challan New" || PrintType == "Packing Slip New")
                {
                    // Both "New" challan entries share Print_DelivaryChallan, separate from the
                    // older Delivery Challan and Packing Slip handlers.
                    Print_DelivaryChallan();
                }
                else
                {
                    // Every text not matched above, including an empty combo, ends up here.
                    Print_InvoiceListNew();
                }


            }
            #endregion Try
            #region Catch

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion Catch

        }
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            #region Try

            try
            {
                #region Data Read

                // Scans every grid row, hidden or not, for checked boxes, in the same way as
                // Read_InvoiceData_ToPrintNew1.
                int recordCount = dataGridView1.Rows.Count;
                string ids = "";
                int itemcount = 0;

                for (int i = 0; i < recordCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long invId;
                        invId = 0;
                        invId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Appends each id with a comma, so checked ids 12 and 15 build "12,15,"
                        // before the trailing comma is removed.
                        ids = ids + invId.ToString() + ",";
                        itemcount = itemcount + 1;
                    }
                }

                // itemcount counts the ids appended, so it is zero exactly when ids is still
                // empty.
                if (itemcount > 0)
                {
                    // Drops the trailing comma so ids is a plain comma-separated list such as
                    // "12,15,20".
                    ids = ids.Substring(0, ids.Length - 1);
                }
                else
                {
                    ids = "";
                }
                List<ABM6_Account.Account> AccList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> InvList = new List<ABM6_Invoice.Defination.Invoice>();
                #endregion Data Read

                // With nothing checked the method ends silently: no query runs, no file is written
                // and no message is shown.
                if (ids != "")
                {
                    // AccList is filled through ref while the invoices are returned. The loop
                    // below runs once per returned invoice, which need not equal the number of
                    // checked rows.
                    InvList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccList, ids);

                    #region SMS Read from ini File
                    for (int i = 0; i < InvList.Count; i++)
                    {
                        // Each SMS line starts as the account's Mobile1 number plus a comma, then
                        // the message text. The template comes from the company INI [SMS] SMS1
                        // key, and the literal here is only the default. AccList[i] is paired with
                        // InvList[i] by position, so the data call must return both lists in the
                        // same order and of equal length.
                        string SMS1 = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template is read again for every invoice. The literal serves only as
                        // the INIRead default when the key is missing.
                        string SMSini = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMS1);
                        // The mobile number starts the line and the comma divides it from the
                        // message text.
                        string SMSSend = AccList[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        // A template without '@' skips the loop and is appended whole after it.
                        bool contain = SMSini.Contains("@");
                        // Expands the template one placeholder at a time. The text before the next
                        // '@' is copied as is, then the token up to the following space is
                        // replaced. @Invno, @Invdate and @invamt must each be followed by a space.
                        // @Cmpname is only recognised when it is the whole remaining text, so it
                        // must come last. Example: "Due @invamt now @Cmpname" with amount 500
                        // gives "...,Due 500 now " and then the company name. Any other token is
                        // copied as it stands, and the text after the last token is added after
                        // the loop.
                        while (contain)
                        {
                            // demo holds the text before the next '@' first, and then the
                            // candidate token.
                            string demo = "";
                            // The loop runs only while an '@' is left, so IndexOf never returns
                            // -1 here.
                            int index = SMSini.IndexOf("@");
                            // Copies the literal text before the '@', then cuts SMSini so that it
                            // starts at the token.
                            demo = SMSini.Substring(0, index);
                            SMSSend = SMSSend + demo;
                            SMSini = SMSini.Substring(index);
                            // The first space measured from the token start. It is never 0,
                            // because position 0 holds the '@', so r > 0 means a space was found
                            // and -1 means the token runs to the end of the text.
                            int r = SMSini.IndexOf(" ");
                            // Only tokens followed by a space can match @Invno, @Invdate or
                            // @invamt. A token at the very end goes to the else branch.
                            if (r > 0)
                            {
                                // The token text runs from the '@' up to, but not including, the
                                // space.
                                demo = SMSini.Substring(0, r);

                                // Each matched token adds its value and a space, then keeps the
                                // rest of SMSini from the space onward.
                                if ((demo == "@Invno"))
                                {
                                    SMSSend = SMSSend + InvList[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMSini = SMSini.Substring(r);
                                }
                                else if ((demo == "@Invdate"))
                                {
                                    SMSSend = SMSSend + InvList[i].Date__IM_Date.ToShortDateString() + " ";
                                    SMSini = SMSini.Substring(r);
                                }
                                else if ((demo == "@invamt"))
                                {
                                    SMSSend = SMSSend + InvList[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSini = SMSini.Substring(r);
                                }
                                // Checked after a replacement so that a trailing @Cmpname is
                                // consumed in the same pass. Without this the remaining text would
                                // still contain '@', and the next pass would hit the r <= 0 branch
                                // anyway.
                                if ((SMSini == "@Cmpname"))
                                {
                                    // Clearing SMSini ends the loop, because the next check finds
                                    // no '@'.
                                    SMSini = "";
                                    SMSSend = SMSSend + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // Example: a template of just "@Cmpname" copies nothing before the
                                // '@', gets r = -1, matches here, and the message becomes only the
                                // company name.
                                if ((SMSini == "@Cmpname"))
                                {
                                    SMSini = "";
                                    SMSSend = SMSSend + Program.CmpName.ToString();
                                }
                            }
                            // Copies any token not yet consumed, unknown ones included. Example:
                            // "@abc rest" gives r = 4, copies "@abc" and leaves " rest". Without
                            // this step an unmatched token would keep its leading '@', and the
                            // loop would repeat forever on the same text.
                            if (SMSini.StartsWith("@"))
                            {
                                // A token with no space after it is taken to the end of the text,
                                // so "@abc" alone is copied whole.
                                int TagEnd = r > 0 ? r : SMSini.Length;
                                SMSSend = SMSSend + SMSini.Substring(0, TagEnd);
                                SMSini = SMSini.Substring(TagEnd);
                            }
                            // The loop ends once no '@' remains in the unprocessed text.
                            contain = SMSini.Contains("@");
                        }
                        // Adds the plain text that followed the last token, or the whole template
                        // when it had no '@'.
                        SMSSend = SMSSend + SMSini;

                        //*****************Folder Decleration*****************//

                        string strActualPath = AppDomain.CurrentDomain.BaseDirectory;
                        // Outbox is only created when SMS itself is missing. The file below is
                        // written directly into SMS, not Outbox.
                        if (!System.IO.Directory.Exists(strActualPath + "\\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(strActualPath + "\\SMS");
                            if (!System.IO.Directory.Exists(strActualPath + "\\SMS\\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(strActualPath + "\\SMS\\Outbox");
                            }
                        }

                        //*****************SMS Text File Write*****************//

                        string mydate = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        // The file name joins the company code, a timestamp to the second and the
                        // invoice number. FileMode.Create replaces any existing file with the same
                        // name.
                        string path = strActualPath + "SMS\\" + Program.CmpCode.ToString() + "_" + mydate + "_" + InvList[i].InvNo__IM_InvNo.ToString() + ".csv";
                        // Write access with FileMode.Create creates the file or truncates an
                        // existing one.
                        System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter t = new System.IO.StreamWriter(fs);
                        // Each file holds one CSV line: the mobile number, a comma, then the
                        // expanded message.
                        t.WriteLine(SMSSend);
                        // Closing the writer also closes the FileStream it wraps. It is skipped if
                        // WriteLine throws, and the catch then reports the error while the
                        // remaining invoices are not processed.
                        t.Close();

                        //*****************File Write End*****************//
                    }
                    // Shown once after all files are written. It is never shown when nothing was
                    // selected, because ids stays empty.
                    MessageBox.Show("Success......");
                    #endregion SMS Read from ini File
                }
            }
            #endregion Try
            #region Catch

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion Catch

        }
        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            #region Try

            try
            {
                // Digits and backspace only, with no dot or minus, so typed payment days are whole
                // non-negative numbers.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            #endregion Try
            #region Catch

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion Catch


        }
        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {

        }
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {

            #region try
            try
            {

            }
            #region Catch

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion
            #endregion
        }
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {

            #region Try

            try
            {
                // Refilling only when FilterFlag is "T" avoids reloading the grid while the
                // filters are still being set up.
                if (FilterFlag == "T")
                {
                    // Rebuilds the grid from the current filter values each time the cash or
                    // credit choice changes.
                    Fill_InviceGridView();
                }
            }
            #endregion Try
            #region Catch

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion Catch

            
        }
        /// <summary>
        /// Same FilterFlag gate as the cash and credit combo, so changing the yes or no filter
        /// during setup does not reload the grid.
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {

            #region Try

            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            #endregion Try
            #region Catch

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion Catch

           
        }
        /// <summary>
        /// With CurrentRowFlag "T", exactly one checked row is required. Otherwise the current row
        /// is used, except for the last grid row, which is skipped as the new-row placeholder.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            #region Try

            try
            {
                int selRecords = 0;
                // The global CurrentRowFlag picks the selection mode: "T" uses the check boxes,
                // any other value uses the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Both values come back through ref: selRecords is tested for exactly one, and
                    // GvId is used by the update below.
                    Get_Selected_Invoices(ref selRecords, ref GvId);
                    if ((selRecords > 1) || (selRecords == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // On a wrong selection count every check box is cleared, so the user has
                        // to choose again.
                        for (int i = 0; (i <= (dataGridView1.Rows.Count - 1)); i++)
                        {
                            // Writes 0 into the check-box cell of every row, the last row and
                            // hidden rows included.
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Moves focus to the check-box column of the current row. This throws when
                        // the grid has no current row, and the catch reports it.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if ((dataGridView1.CurrentRow == null))
                    {
                        return;
                    }
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // GvId is a form field, so the id read from the current row reaches the
                        // update call below.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // In the "T" branch intRow is not set here, so it holds the row from an earlier
                // handler, not necessarily the checked one. The stored flag is the value currently
                // shown in that row's IM_RcvdChallan cell.
                string rcvdValue = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                // The stored flag is the cell's text as it is shown now. Whatever the user has set
                // in the IM_RcvdChallan cell is what gets saved.
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, rcvdValue);
                MessageBox.Show("Record Update Successfully");
                // The grid is refilled only after the database update returns, and the success
                // message has already been shown by then.
                Update_FillGV();
                // Reset so a later call does not reuse this invoice id.
                GvId = 0;
            }
            #endregion Try

            #region Catch

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion Catch

        }

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            #region Try

            try
            {
                #region If

                // Same pattern as KeyPressValidation, but the one allowed extra character is '-'
                // (45).
                if (txtInvoiceNo.Text.Contains('-'))
                {
                    #region Value

                    // After a '-' is present, only digits and backspace pass, so a second '-' is
                    // refused.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }

                    #endregion Value

                }

                #endregion If

                #region Else

                else
                {
                    #region Value

                    // Before any '-', digits, backspace and '-' pass. '.' and letters are dropped.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 45)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }

                    #endregion Value

                }

                #endregion Else

            }
            #endregion Try
            #region Catch

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion Catch

        }

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            #region Try

            try
            {
                // SetToolTip replaces any earlier text for the button, so repeated hovers keep one
                // tooltip.
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            #endregion Try
            #region Catch

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion Catch

        }

        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            #region Try

            try
            {

                DataGridViewRow drow = new DataGridViewRow();
                drow = dataGridView1.CurrentRow;
                // The current row is read before any check, so a grid with no current row stops
                // here in the catch, before the percentage is validated.
                intRow = drow.Index;
                if (txtAgnetCommPer.Text == "")
                {

                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string ids = "";
                int itemcount = 0;
                // This overload returns the selected ids as one string and reports the count
                // through ref. The same string is passed unchanged to Update_AgentComm.
                ids = Get_Selected_Invoices(ref itemcount);

                if (itemcount <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The update runs only on Yes. No leaves the database, the grid and the text box
                // unchanged.
                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        double perValue = 0;
                        perValue = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(ids, perValue);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // Stops at Count - 1 to skip the new-row placeholder. The grid cells are
                        // updated only after the database call returns, so a failed update leaves
                        // the grid unchanged.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            // Only checked, visible rows get the new value, while the ids sent to
                            // the database come from the selection helper.
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // The cell receives the typed text, not the parsed number, so
                                    // it shows exactly what the user entered.
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // Resetting to "0" leaves a value that passes the empty check on the next
                        // click.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:

                        break;
                }




            }
            #endregion Try
            #region Catch

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion Catch

        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            #region Try

            try
            {
                // Digits, backspace and '.', with no limit on the number of dots.
                if (((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46))
                {
                    // Handled true drops the key. Digits, backspace and '.' pass, and any other
                    // key is refused.
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            #endregion Try
            #region Catch

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            #endregion Catch

        }

        private void label11_Click(object sender, EventArgs e)
        {

        }
        #endregion Event



    }

}
