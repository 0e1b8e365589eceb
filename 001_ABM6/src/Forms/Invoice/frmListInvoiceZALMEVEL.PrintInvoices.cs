/*
 * Runs the filter, print and SMS actions of the invoice list form, all driven by the invoice grid
 * dataGridView1. Filter controls rerun Fill_InviceGridView, and some of them do so only while
 * FilterFlag is "T". Each print path first calls Program.ObjInvoiceDL.Delete_rpt_invoice(0), then
 * inserts report rows through the data layer, and then opens or prints an rptViewerCustomer report
 * with Program.oGlobal.MacId as its first parameter. btnPrint_Click routes the text of
 * cmbPrintList to these paths. The form fields itemType, ReportNameInvoice and Originaldup are set
 * while a print is being prepared and read later in the same call. The SMS action writes one CSV
 * file per selected invoice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ABM6_Account;
using ABM6_Reference.Defination;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;
using LorraTor;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using ABM6_Reports;
using SyncModels;
using IxveRix;
using ABM6_Item;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceZALMEVEL : Form
    {
        #region ControlEvents
        /// <summary>
        /// Refreshes the grid only when FilterFlag is "T", so a selection change made while
        /// FilterFlag holds any other value leaves the grid as it is.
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
            catch (Exception ex)
            {
                // Builds "Err ~ <form name> ~ <method name>() : <message> Source : <source>",
                // shows it and writes it to the exception log. Every handler in this form reports
                // errors the same way, so an exception ends the action without reaching the
                // caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares and opens the customer due list for the period in amPeriod. The filter code and
        /// id depend on cmbFilter: "Customer" gives "C" with alstFilter.SelId, and any other text
        /// gives "A" with alstagent.SelId.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                String FilterValue = "";
                Int64 FilterNo = 0;
                // Called before the due data is inserted, as at the start of every print path in
                // this form, so the insert and the report follow it.
                int ReminderProcess = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    FilterValue = "C";
                    FilterNo = alstFilter.SelId;
                }
                else
                {
                    FilterValue = "A";
                    FilterNo = alstagent.SelId;
                }
               // The filter id, its code letter and the amPeriod date range are the only inputs
               // passed to the due-data insert.
               Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(FilterNo, FilterValue, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer r = new ABM_6.Reports.Master.rptViewerCustomer();
                r.ReportName = "CustomerDueList.rpt";
                r.ReportPath = Program.oGlobal.RptPath;
                // ParameterFieldCount is 3, but only the first item slot is filled here, with
                // oGlobal.MacId as a string.
                r.ParameterFieldCount = 3;
                r.item[0] = Program.oGlobal.MacId.ToString();
                r.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same FilterFlag rule as cmbSales: the grid is requeried only when FilterFlag is
        /// "T".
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Shows or hides grid rows by the paid status in column 29 and the text of cmbPaidType.
        /// The loop stops before the final row. For a visible row, "----All Bills----" leaves it
        /// unchanged, "UnPaid Bills" hides rows marked "C", "Paid Bills" hides rows marked "I", and
        /// any other text acts like "UnPaid Bills". A row that is already hidden is made visible
        /// again rather than rechecked. For example, with "UnPaid Bills", a "C" row is hidden by
        /// one call and shown again by the next call.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (cmbPaidType.Text != "----All Bills----")
                        {
                            if (cmbPaidType.Text == "UnPaid Bills")
                            {
                                // ToString on a null cell value throws a NullReferenceException.
                                // The catch then reports it and the remaining rows are not
                                // processed.
                                if ((dataGridView1[29, i].Value.ToString() == "C"))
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
                                if ((dataGridView1[29, i].Value.ToString() == "I"))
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
                                // Any cmbPaidType text other than the three listed texts falls
                                // here and hides "C" rows, the same as "UnPaid Bills".
                                if ((dataGridView1[29, i].Value.ToString() == "C"))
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
                        // Rows that came in hidden are always made visible, whatever the paid
                        // type.
                        dataGridView1.Rows[i].Visible = true;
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
        /// Uses the same filter choice, data preparation and parameter setup as btnDueList_Click,
        /// but opens AgentDueList.rpt. btnPrint_Click calls it for "Agent Due List".
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                String FilterValue = "";
                Int64 FilterNo = 0;
               
                // As in the other print paths, this runs before the due-data insert for the chosen
                // filter.
                int ReminderProcess = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    FilterValue = "C";
                    FilterNo = alstFilter.SelId;
                }
                else
                {
                    FilterValue = "A";
                    FilterNo = alstagent.SelId;
                }
               
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(FilterNo, FilterValue, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer r = new ABM_6.Reports.Master.rptViewerCustomer();
                r.ReportName = "AgentDueList.rpt";
                r.ReportPath = Program.oGlobal.RptPath;
                r.ParameterFieldCount = 3;
                r.item[0] = Program.oGlobal.MacId.ToString();
                r.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }




        /// <summary>
        /// Unlike the combo handlers, this ignores FilterFlag and always requeries the grid, then
        /// recalculates the bill total.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a city picker on every key down in txtCity. The picker is a frmList filled from
        /// keyword group 2. After the dialog closes, the text of the chosen item is written into
        /// txtCity, which fires txtCity_TextChanged and refreshes the grid. A Tab key is then sent
        /// to move focus onward.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                frmList AmLstItem = new frmList();
                AmLstItem.strKeyCode = "City";
                AmLstItem.Text = "City";
                AmLstItem.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z. For these, the key name, such as
                // "M", is passed as the picker's starting text, while any other key opens the
                // picker with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    AmLstItem.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Myitems = new List<Keyword>();
                // Group number 2 here matches the intKeyNo of 2 set on the picker above.
                Myitems = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> MyitemsSearch = new List<AmisysItem>();
                for (int i = 0; i < Myitems.Count; i++)
                {
                    // Each keyword becomes a picker item, with its KeyValue__Z_KeyValue as the
                    // text and its GrpNo__Z_GrpNo converted to long as the id.
                    MyitemsSearch.Add(new AmisysItem(Myitems[i].KeyValue__Z_KeyValue, (long)Myitems[i].GrpNo__Z_GrpNo));
                }

                AmLstItem.Myitems = MyitemsSearch;
                // The picker is placed 710 pixels right of gbWork and 30 pixels above it, with a
                // size of 300 by 350.
                AmLstItem.X_Axis = gbWork.Location.X + 710;
                AmLstItem.Y_Axis = gbWork.Location.Y - 30;
                AmLstItem.W_Width = 300;
                AmLstItem.H_Height = 350;

                AmLstItem.ShowDialog();

                SelItem = AmLstItem.SelItem;
                txtCity.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }





        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Prints the selected invoices and then unticks column 0 on every row and clears
        /// chkSelectAll. The unticking also runs when the print returns early, for example when
        /// nothing was selected.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int ct = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < ct; j++)
                {
                    dataGridView1[0, j].Value = 0;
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
        /// A variant of Read_InvoiceData_ToPrintNew. It differs in four ways: it reads the current
        /// row into intRow first, it takes ticked rows whether visible or not, it sets no
        /// ExportFlag, and for invoices it always loops over ReportNameInvoice. If the grid has no
        /// current row, CurrentRow.Index throws and the catch reports it before anything is
        /// printed.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {

                int ct = dataGridView1.Rows.Count;
                String Withrate = "";

                String s = "";
                List<Int64> Id = new List<Int64>();
                DataGridViewRow CurrentRow = new DataGridViewRow();
                CurrentRow = dataGridView1.CurrentRow;
                intRow = CurrentRow.Index;


                for (int i = 0; i < ct; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Column 2 holds the invoice id. A value that is not a valid Int64 throws
                        // a FormatException, which the catch reports.
                        Id.Add(Int64.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                }
                int ctId = Id.Count;
                // With no ticked rows, the method shows a message and returns before any report
                // data call is made.
                if (ctId == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int ReminderProcess = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                char WithAdress = 'T';
                // The InvTypeOption key in the SalesInvoiceList section of the company INI selects
                // the mode. "T" turns on the multi-type dialog, and the default "" gives the
                // single type from cmbInvoiceType.
                Withrate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (Withrate.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew AmLstItem = new frmInvoiceMultiTypeNew();
                        AmLstItem.ShowDialog();
                        // The dialog returns two parallel arrays, the copy types in item and the
                        // report names in ReportNameInvoice, which are paired by index later. An
                        // empty item array ends the print. By that point Delete_rpt_invoice has
                        // already run.
                        itemType = AmLstItem.item;
                        ReportNameInvoice = AmLstItem.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // The selected combo item is cast to Weldano.AmisysItem. Its Text is the
                        // copy type and its Text2 is the report file name without ".rpt". A null
                        // SelectedItem throws, and the catch reports it.
                        Originaldup = (((Weldano.AmisysItem)(cmbInvoiceType.SelectedItem)).Text).ToString();
                        s = (((Weldano.AmisysItem)(cmbInvoiceType.SelectedItem)).Text2).ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((Weldano.AmisysItem)(cmbInvoiceType.SelectedItem)).Text2.ToString() };
                    }
                }
                else
                {
                    // Challan, Transport and Packing Slip prints all insert their rows with the
                    // copy type "Original".
                    Originaldup = "Original";
                }
                for (int i = 0; i < ctId; i++)
                {
                    string SrNo = "";
                    Int64 InvNo = Int64.Parse(Id[i].ToString());

                    // SrNo is "False" only for Challan or Packing Slip with chkwithRate unticked.
                    // In every other case it stays "".
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            SrNo = "False";
                        }
                    }
                    // WithAdress starts as 'T'. It becomes 'Y' or 'N' only if one of the two
                    // address options is checked, and otherwise 'T' is passed.
                    if (OptWithAddress.Checked == true)
                    {
                        WithAdress = 'Y';
                    }
                    else if (optWithoutAdd.Checked == true)
                    {
                        WithAdress = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Invoices get one insert per copy type. For example, 2 selected invoices
                        // with the types Original and Duplicate give 4 inserts.
                        for (int copy = 0; copy < itemType.Length; copy++)
                        {
                            Originaldup = itemType[copy].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvNo, Originaldup, SrNo, PrintFlag, WithAdress);

                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvNo, Originaldup, SrNo, PrintFlag, WithAdress);
                    }
                }
                if (ctId != 0)
                {

                    ABM_6.Reports.Master.rptViewerCustomer r = new ABM_6.Reports.Master.rptViewerCustomer();
                    r.ReportPath = Program.oGlobal.RptPath;
                    r.ParameterFieldCount = 3;
                    // itemNew has ten slots and is used only for direct printing. Slot 0 always
                    // holds MacId, while the preview paths fill r.item instead.
                    string[] itemNew = new string[10];
                    itemNew[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        r.ReportName = "ChallanNew.rpt";
                        s = "ChallanNew.rpt";

                        // An unticked chkPrintPreview sends the report straight to the printer,
                        // and a ticked one opens the viewer window.
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(s, Program.oGlobal.RptPath, 3, itemNew);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            r.item[0] = Program.oGlobal.MacId.ToString();
                            r.Show();
                        }

                    }
                    else if (PrintFlag == "Transport")
                    {
                        r.ReportName = "Transport.rpt";
                        s = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(s, Program.oGlobal.RptPath, 3, itemNew);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            r.item[0] = Program.oGlobal.MacId.ToString();
                            r.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        r.ReportName = "ChallanNew.rpt";
                        s = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing Slip passes 2 as the parameter count here, while the Challan
                            // and Transport paths pass 3.
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(s, Program.oGlobal.RptPath, 2, itemNew);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            r.item[0] = Program.oGlobal.MacId.ToString();
                            r.Show();
                        }
                    }
                    else
                    {
                        // Creates one viewer per report name and passes itemType[copy] as the
                        // second parameter. This requires itemType to have at least as many
                        // entries as ReportNameInvoice. In the single-type path each array has
                        // exactly one entry.
                        for (int copy = 0; ReportNameInvoice.Length > copy; copy++)
                        {
                            r = new ABM_6.Reports.Master.rptViewerCustomer();
                            r.ReportName = ReportNameInvoice[copy].ToString() + ".rpt";
                            s = ReportNameInvoice[copy].ToString() + ".rpt";
                            r.ReportPath = Program.oGlobal.RptPath;
                            r.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {
                                itemNew[0] = Program.oGlobal.MacId.ToString();
                                itemNew[1] = itemType[copy].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(s, Program.oGlobal.RptPath, 3, itemNew);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                r.item[0] = Program.oGlobal.MacId.ToString();
                                r.item[1] = itemType[copy].ToString();
                                r.Show();
                            }
                        }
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
        /// Prepares report rows for the ticked invoices and then prints or previews them. PrintFlag
        /// takes "Invoice", "Challan", "Transport" or "Packing Slip", and any other value follows
        /// the invoice report path. The data steps match Read_InvoiceData_ToPrintNew1, and the
        /// difference lies in which rows are taken and how the viewer is set up.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {

                int ct = dataGridView1.Rows.Count;
                String Withrate = "";

                String s = "";
                List<Int64> Id = new List<Int64>();

                for (int i = 0; i < ct; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Only rows that are both ticked and visible are taken, so a ticked row
                        // hidden by FillGV_BYBillWise is not printed.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Id.Add(Int64.Parse(dataGridView1[2, i].Value.ToString()));
                        }
                    }
                }

                int ctId = Id.Count;
                if (ctId == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Runs only after at least one invoice is found, so an empty selection leaves the
                // report data untouched.
                int ReminderProcess = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                char WithAdress = 'T';
                Withrate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (Withrate.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew AmLstItem = new frmInvoiceMultiTypeNew();
                        AmLstItem.ShowDialog();
                        itemType = AmLstItem.item;
                        ReportNameInvoice = AmLstItem.ReportNameInvoice;
                        // Cancelling the type dialog with nothing chosen returns here, after
                        // Delete_rpt_invoice has already run.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // In the single-type path, the combo's type is the one copy printed.
                        Originaldup = (((Weldano.AmisysItem)(cmbInvoiceType.SelectedItem)).Text).ToString();
                        s = (((Weldano.AmisysItem)(cmbInvoiceType.SelectedItem)).Text2).ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((Weldano.AmisysItem)(cmbInvoiceType.SelectedItem)).Text2.ToString() };
                    }
                }
                else
                {
                    // Every non-invoice print inserts its rows with the copy type "Original".
                    Originaldup = "Original";
                }
                for (int i = 0; i < ctId; i++)
                {
                    string SrNo = "";
                    Int64 InvNo = Int64.Parse(Id[i].ToString()); 

                    // Challan and Packing Slip rows get SrNo "False" when chkwithRate is unticked.
                    // Every other case passes "".
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            SrNo = "False";
                        }
                    }
                    // WithAdress keeps its starting value 'T' unless one of the two address
                    // options is checked.
                    if (OptWithAddress.Checked == true)
                    {
                        WithAdress = 'Y';
                    }
                    else if (optWithoutAdd.Checked == true)
                    {
                        WithAdress = 'N';
                    }

                    // Each invoice is inserted once per copy type. For example, 3 invoices with 2
                    // chosen types give 6 insert calls, and other print types give one call per
                    // invoice.
                    if (PrintFlag == "Invoice")
                    {
                        for (int copy = 0; copy < itemType.Length; copy++)
                        {
                            Originaldup = itemType[copy].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvNo, Originaldup, SrNo, PrintFlag, WithAdress);

                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvNo, Originaldup, SrNo, PrintFlag, WithAdress);
                    }
                }
                if (ctId != 0)
                {
                   ABM_6.Reports.Master.rptViewerCustomer r = new ABM_6.Reports.Master.rptViewerCustomer();
                    // Packing Slip uses the same ChallanNew.rpt report as Challan. Here the two
                    // differ only in the SrNo and PrintFlag passed to the insert.
                    if (PrintFlag == "Challan")
                    {
                        r.ReportName = "ChallanNew.rpt";
                        s = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        r.ReportName = "Transport.rpt";
                        s = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        r.ReportName = "ChallanNew.rpt";
                        s = "ChallanNew.rpt";
                    }
                    else
                    {
                        // The first report name from the dialog is set here. With the multi-type
                        // option every chosen report is printed or opened in turn below.
                        r.ReportName = ReportNameInvoice[0].ToString()+ ".rpt";
                        s = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    r.ReportPath = Program.oGlobal.RptPath;
                    r.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // Only invoice prints read the ExportFlag key from SalesInvoiceList, with
                        // "F" as the default.
                        r.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                    }
                    // Slot 0 of itemNew holds MacId for every direct print. In the multi-type
                    // loop, slot 1 is overwritten on each pass with the copy type for that report.
                    string[] itemNew = new string[10];
                    itemNew[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Invoice" && Withrate.ToString() == "T")
                    {
                        // Each chosen report is printed or opened in turn, with the matching copy
                        // type passed as the second parameter.
                        for (int o = 0; o < ReportNameInvoice.Length; o++)
                        {
                            // The report name and the copy type share the index o. For example,
                            // reports {"InvA", "InvB"} with types {"Original", "Duplicate"} print
                            // InvA.rpt with "Original" and then InvB.rpt with "Duplicate".
                            s = ReportNameInvoice[o].ToString() + ".rpt";
                            if (chkPrintPreview.Checked == false)
                            {
                                itemNew[1] = itemType[o].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(s, Program.oGlobal.RptPath, 3, itemNew);
                            }
                            else
                            {
                                // The first pass reuses the viewer set up above. Each later pass
                                // builds a new viewer with the same path, count and ExportFlag, so
                                // each open window keeps its own report.
                                if (o > 0)
                                {
                                    r = new ABM_6.Reports.Master.rptViewerCustomer();
                                    r.ReportPath = Program.oGlobal.RptPath;
                                    r.ParameterFieldCount = 3;
                                    r.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                                }
                                r.ReportName = s;
                                r.item[0] = Program.oGlobal.MacId.ToString();
                                r.item[1] = itemType[o].ToString();
                                r.Show();
                            }
                        }
                    }
                    else if (chkPrintPreview.Checked == false)
                    {
                        // Covers every print that is not multi-type, using the file name chosen
                        // above. Examples are "ChallanNew.rpt" for Challan and Packing Slip,
                        // "Transport.rpt" for Transport, and the combo's Text2 plus ".rpt" for a
                        // single-type invoice. Only slot 0 of itemNew is filled on this path.
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(s, Program.oGlobal.RptPath, 3, itemNew);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        // The preview sets only item[0]. For a single-type invoice, the copy type
                        // is therefore not passed as a report parameter.
                        r.item[0] = Program.oGlobal.MacId.ToString();
                        r.Show();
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

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Both amount boxes share KeyPressValidation, so the decimal-number rule is the
                // same for each.
                KeyPressValidation(ref txtAmountFrom, e);

            }
            catch (Exception ex)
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Accepts digits and backspace (character 8) at all times, and accepts '.' only while the
        /// box holds no '.'. Any other key is suppressed by setting Handled. For example, "12"
        /// accepts '.', but "12.5" rejects a second '.'. The check looks at the whole text, so a
        /// selected '.' that is about to be typed over still blocks a new '.'.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (!t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                        e.Handled = true;
                    else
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

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignores FilterFlag and requeries on every text change. Unlike txtCity, it does
                // not recalculate the bill total.
                Fill_InviceGridView();
            }
            catch (Exception ex)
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
        /// Routes the print request by the text of cmbPrintList. Some entries share a handler:
        /// "Cust Due List" and "CustWise Outstanding" both call btnInvoiceList1_Click, and
        /// "AgentWise CustList" and "Agent Summary" both call Print_AgentWiseCustSumary. Text that
        /// matches no entry does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {

                DataGridViewRow r = new DataGridViewRow();
                // The current row index is stored in intRow before any dispatch. With no current
                // row, the Index read throws and the catch reports it, so no report runs.
                r = dataGridView1.CurrentRow;
                intRow = r.Index;

                var SelectedReport = cmbPrintList.Text.ToString();
                if (SelectedReport == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (SelectedReport == "InvoiceList")
                {
                    Print_InvoiceList();
                }
                else if (SelectedReport == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (SelectedReport == "Cust Due List")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (SelectedReport == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (SelectedReport == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (SelectedReport == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (SelectedReport == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (SelectedReport == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (SelectedReport == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (SelectedReport == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (SelectedReport == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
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
        /// Writes one SMS file for each ticked invoice. The file is a CSV line made of the
        /// customer's Mobile1 number, a comma and a message expanded from a template. Unlike the
        /// print path, hidden rows are included if they are ticked.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int ct = dataGridView1.Rows.Count;
                String s = "";
                int j = 0;
                for (int i = 0; i < ct; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 InvNo = 0;
                        InvNo = Int64.Parse(dataGridView1[2, i].Value.ToString());
                        // Builds a comma-separated id list such as "101,205,". The trailing comma
                        // is removed below once at least one id was added.
                        s = s + InvNo.ToString() + ",";
                        j++;
                    }
                }

                if (j > 0)
                {
                    s = s.Substring(0, s.Length - 1);
                }
                else
                {
                    s = "";
                }

                List<ABM6_Account.Account> Accs = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> Invs = new List<ABM6_Invoice.Defination.Invoice>();

                if (s != "")
                {
                    // Accs is filled through the ref parameter and the invoices are returned. Both
                    // lists are read with the same index i, so Accs[i] is taken to be the customer
                    // of Invs[i].
                    Invs = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref Accs, s);
                    for (int i = 0; i < Invs.Count; i++)
                    {
                        string SmsFormst = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname"; ;

                        // The SMS1 key in the SMS section of the company INI replaces the built-in
                        // template, which is kept only when the key is absent.
                        SmsFormst = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SmsFormst);

                        string Body = ((ABM6_Account.Account)(Accs[i])).AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        bool loop = SmsFormst.Contains("@");
                        int k = 0;
                        while (loop == true)
                        {
                            string SmsMSG = "";
                            // Each pass copies the literal text before the next '@' and then works
                            // on the placeholder that starts the remaining template. A placeholder
                            // runs up to the next space.
                            int l = SmsFormst.IndexOf("@");
                            SmsMSG = SmsFormst.Substring(0, l);
                            Body += SmsMSG;

                            SmsFormst = SmsFormst.Substring(l);
                            //Check for front space for ignore  @Invno_  so subtracted _
                            int p = SmsFormst.IndexOf(" ");
                            // The remaining template starts with '@', so the index of a space is
                            // never 0. A value of -1 means the placeholder is the last word of the
                            // template.
                            if (p > 0)
                            {

                                SmsMSG = SmsFormst.Substring(0, p);
                                if (SmsMSG == "@Invno")
                                {
                                    // A known placeholder is replaced by its value plus a space.
                                    // The remaining template keeps its leading space, so the next
                                    // literal adds a second one. For example, "no @Invno dated"
                                    // becomes "no 123  dated".
                                    Body = Body + ((ABM6_Invoice.BaseInvoice)Invs[i]).InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SmsFormst = SmsFormst.Substring(p);
                                }
                                else if (SmsMSG == "@Invdate")
                                {
                                    Body = Body + ((ABM6_Invoice.BaseInvoice)Invs[i]).Date__IM_Date.ToShortDateString() + " ";
                                    SmsFormst = SmsFormst.Substring(p);
                                }
                                else if (SmsMSG == "@invamt")
                                {
                                    Body = Body + ((ABM6_Invoice.BaseInvoice)Invs[i]).BillAmt__IM_BillAmt.ToString() + " ";
                                    SmsFormst = SmsFormst.Substring(p);
                                }
                                else
                                {
                                    // An unknown '@' word is copied as written, followed by a
                                    // space.
                                    Body = Body + SmsMSG + " ";
                                    SmsFormst = SmsFormst.Substring(p);
                                }
                                // The placeholder @Cmpname is replaced only when it is the whole
                                // of the remaining template, which means it must be the last word.
                                // The default template ends " is Due @Cmpname", which reaches the
                                // else branch below with no space left and appends
                                // Program.CmpName.
                                if (SmsFormst == "@Cmpname")
                                {
                                    SmsFormst = "";
                                    Body = Body + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SmsFormst == "@Cmpname")
                                {
                                    SmsFormst = "";
                                    Body = Body + Program.CmpName.ToString();
                                }
                                else
                                {
                                    // A final '@' word other than @Cmpname is copied unchanged and
                                    // ends the template.
                                    Body = Body + SmsFormst;
                                    SmsFormst = "";
                                }
                            }
                            // The loop stops once no '@' is left. Any text after the last
                            // placeholder that contains no '@' is appended after the loop.
                            loop = SmsFormst.Contains("@");
                            k++;
                        }
                        // Appends whatever literal text follows the last placeholder. In the
                        // default template this is empty, because @Cmpname ends it.
                        Body = Body + SmsFormst;

                        string CurrentPath = AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox subfolder is created only when the SMS folder itself is new.
                        // The files are written into the SMS folder, not into Outbox.
                        if (!System.IO.Directory.Exists(CurrentPath + @"\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(CurrentPath + @"\SMS");
                            if (!System.IO.Directory.Exists(CurrentPath + @"\SMS\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(CurrentPath + @"\SMS\Outbox");
                            }
                        }
                        string CurrentDatetime = "";
                        // The timestamp is the year, a two-digit month and a two-digit day, then
                        // an underscore, then a two-digit hour, minute and second.
                        CurrentDatetime = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                        // The name is the company code, the timestamp and InvNo__IM_InvNo, plus
                        // ".csv". The invoice number keeps files written within the same second
                        // apart.
                        string filename = CurrentPath + @"SMS\" + Program.CmpCode + "_" + CurrentDatetime + "_" + ((ABM6_Invoice.BaseInvoice)Invs[i]).InvNo__IM_InvNo.ToString() + ".csv";

                        // FileMode.Create overwrites any file that already has the same name.
                        System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
                        sw.WriteLine(Body);
                        // Closing the StreamWriter flushes the line and also closes the underlying
                        // FileStream.
                        sw.Close();
                    }
                    // Shown once after all files are written, and only when at least one invoice
                    // was ticked. With nothing ticked, the method ends without any message.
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
                // Payment days accept only digits and backspace, with no decimal point, unlike the
                // amount boxes.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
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
                // Uses the same rule as the other filter combos: the grid is refreshed only while
                // FilterFlag is "T".
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
    }
}
        #endregion
