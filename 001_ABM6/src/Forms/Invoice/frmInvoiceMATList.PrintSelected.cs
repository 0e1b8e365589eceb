/*
 * Prints, filters and messages for an invoice list form. Its grid rows carry a check box in column
 * 0, an invoice id in column 2, a marker in column 5 and a status code in column 29. Most print
 * paths follow one sequence: call Program.ObjInvoiceDL.Delete_rpt_invoice(0), insert report rows
 * for the chosen invoices or filter, then either send a Crystal report straight to the printer or
 * open rptViewerCustomer for preview, with Program.oGlobal.MacId as the first report parameter.
 * btnPrint_Click routes the cmbPrintList choice to these routines, filter edits rebuild the grid
 * through Fill_InviceGridView, and the SMS handler writes one CSV file per checked invoice. Each
 * non-empty method shows and logs any exception it catches.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using CrystalDecisions.Shared;
using System.Linq;
using ABM6_Account;
using ABM6_Invoice.Defination;
using IxveRix;
using ABM6_Item;
using ABM6_Utilites;
using ABM6_Reference;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMATList : Form
    {
        /// <summary>
        /// Builds due data for either the selected customer or the selected agent over amPeriod's
        /// date range, then opens CustomerDueList.rpt in the viewer. The local FilterFlag hides the
        /// form's FilterFlag member, which the combo handlers below read, so this method leaves
        /// that member unchanged.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string FilterFlag = "";
                Int64 FilterAccNo = 00;
                // As in every print path here, this call comes before the insert, so the insert
                // works on the table state it leaves. The returned count i is not read.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Any cmbFilter text other than exactly "Customer", including an empty one, takes
                // the agent branch with flag "A" and alstagent.SelId.
                if (cmbFilter.Text == "Customer")
                {
                    FilterFlag = "C";
                    FilterAccNo = alstFilter.SelId;
                }
                else
                {
                    FilterFlag = "A";
                    FilterAccNo = alstagent.SelId;
                }
                // The account id, the C/A flag and both period dates are the only inputs to the
                // insert. The grid's check boxes play no part in this report.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(FilterAccNo, FilterFlag, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer objReport = new ABM_6.Reports.Master.rptViewerCustomer();
                objReport.ReportName = "CustomerDueList.rpt";
                objReport.ReportPath = Program.oGlobal.RptPath;
                // Only item[0] is filled, with the machine id, before the viewer is shown without
                // blocking.
                objReport.ParameterFieldCount = 3;
                objReport.item[0] = Program.oGlobal.MacId.ToString();
                objReport.Show();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A paid-type change reloads the grid only while the form-level FilterFlag is "T". In any
        /// other state the new choice takes effect at the next reload started elsewhere.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows or hides grid rows by the status code in column 29, depending on cmbPaidType. The
        /// loop stops at Rows.Count - 1, so the final row is never examined. A visible row is
        /// re-evaluated and a hidden row is made visible again. A second call with the same choice
        /// therefore shows a row that the first call hid. For example, an "UnPaid Bills" pass hides
        /// a "C" row, and the next pass shows it again.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                int cnt = 0;

                cnt = 0;

                for (; cnt < dataGridView1.Rows.Count - 1; cnt++)
                {
                    if (dataGridView1.Rows[cnt].Visible)
                    {
                        // With "----All Bills----" selected, visible rows keep their state and
                        // hidden rows are still made visible by the outer else.
                        if (cmbPaidType.Text != "----All Bills----")
                        {
                            // "UnPaid Bills" hides rows coded "C". "Paid Bills" hides rows coded
                            // "I". Any other combo text falls to the last branch and behaves like
                            // "UnPaid Bills".
                            if (cmbPaidType.Text == "UnPaid Bills")
                            {
                                // A null cell in column 29 makes Value.ToString() throw, so the
                                // loop stops at that row and the catch below reports the error.
                                if (dataGridView1[29, cnt].Value.ToString() == "C") { dataGridView1.Rows[cnt].Visible = false; }
                                else { dataGridView1.Rows[cnt].Visible = true; }
                            }
                            else if (cmbPaidType.Text == "Paid Bills")
                            {
                                if (dataGridView1[29, cnt].Value.ToString() == "I") { dataGridView1.Rows[cnt].Visible = false; }
                                else { dataGridView1.Rows[cnt].Visible = true; }
                            }
                            else
                            {
                                if (dataGridView1[29, cnt].Value.ToString() == "C") { dataGridView1.Rows[cnt].Visible = false; }
                                else { dataGridView1.Rows[cnt].Visible = true; }
                            }
                        }
                    }
                    else { dataGridView1.Rows[cnt].Visible = true; }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the same due-data insert as btnDueList_Click but opens AgentDueList.rpt. The insert
        /// still takes its id and flag from cmbFilter, so choosing "Customer" there feeds this
        /// report with customer-filtered rows.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string FilterFlag = "";
                Int64 FilterAccNo = 00;
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    FilterFlag = "C";
                    FilterAccNo = alstFilter.SelId;
                }
                else
                {
                    FilterFlag = "A";
                    FilterAccNo = alstagent.SelId;
                }
                // Inputs are identical to the customer due list. Only the report file named below
                // differs between the two handlers.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(FilterAccNo, FilterFlag, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer objReport = new ABM_6.Reports.Master.rptViewerCustomer();
                objReport.ReportName = "AgentDueList.rpt";
                objReport.ReportPath = Program.oGlobal.RptPath;
                objReport.ParameterFieldCount = 3;
                objReport.item[0] = Program.oGlobal.MacId.ToString();
                objReport.Show();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each text change reloads the grid first and then recalculates the bill total, so the
        /// total is computed after the new city filter has been applied.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
                Calculate_BillTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmList as a modal pick list of keywords loaded by ObjKeywordDL.FillList(2) and
        /// puts the chosen text into txtCity. Any key opens the list, not only letters. If the
        /// dialog leaves SelItem null, reading SelItem.Text throws and the catch below reports it.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                string KeyCode = "City";
                MDI.frmList ObjFrm = new MDI.frmList();
                ObjFrm.strKeyCode = KeyCode;
                ObjFrm.Text = "City";
                ObjFrm.intKeyNo = 2;
                // KeyValue 65 to 90 are the A to Z key codes. Their KeyCode name, for example "K",
                // seeds the list's input text so it opens already narrowed to that letter.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjFrm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> KeyList = new List<Keyword>();
                KeyList = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> MyList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeyList.Count; i++)
                {
                    // Each keyword is wrapped as an AmisysItem of its KeyValue and GrpNo, in the
                    // order FillList returned them.
                    MyList.Add(new Weldano.AmisysItem(KeyList[i].KeyValue__Z_KeyValue, KeyList[i].GrpNo__Z_GrpNo));
                }

                ObjFrm.Myitems = MyList;
                // The list is placed relative to gbWork, 710 pixels to the right and 30 pixels up,
                // with a fixed 300 by 350 size.
                ObjFrm.X_Axis = gbWork.Location.X + 710;
                ObjFrm.Y_Axis = gbWork.Location.Y - 30;
                ObjFrm.W_Width = 300;
                ObjFrm.H_Height = 350;
                ObjFrm.ShowDialog();
                SelItem = ObjFrm.SelItem;
                // Assigning Text raises txtCity_TextChanged, which reloads the grid and
                // recalculates the totals before focus moves on.
                txtCity.Text = SelItem.Text;
                // The Tab keystroke is queued to the active control, so focus leaves txtCity once
                // the dialog has closed.
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked rows as invoices, then unchecks chkSelectAll and clears the check
        /// cell of every row. Read_InvoiceData_ToPrintNew catches its own exceptions and returns
        /// normally, so the clearing runs after any outcome, including the early returns for an
        /// empty or refused selection.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int intCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < intCount; j++)
                {
                    // Zero reads as false through Convert.ToBoolean in the print routines, so
                    // these rows count as unselected on the next print.
                    dataGridView1[0, j].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Older print routine that differs from Read_InvoiceData_ToPrintNew below. It also records
        /// the current row, collects checked rows whether visible or not, ignores column 5, and for
        /// invoices prints one report per entry of ReportNameInvoice, pairing each with itemType at
        /// the same index.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string RPT = "";
                string RPTW1 = "";
                List<Int64> ToPrintlist = new List<Int64>();

                DataGridViewRow objDataGridViewRow = new DataGridViewRow();
                objDataGridViewRow = dataGridView1.CurrentRow;
                // CurrentRow is null when the grid has no current cell. Reading Index then throws,
                // and nothing is printed.
                intRow = objDataGridViewRow.Index;
                for (int j = 0; j < intCount; j++)
                {
                    // Convert.ToBoolean returns false for a null cell value, so never-touched
                    // check cells count as unchecked.
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        // Column 2 must parse as Int64. A non-numeric value throws FormatException
                        // and the catch below ends the print.
                        ToPrintlist.Add(Int64.Parse(dataGridView1[2, j].Value.ToString()));
                    }
                }
                int Totalcount = ToPrintlist.Count;
                // With nothing checked, the method warns and returns before the report table is
                // touched.
                if (Totalcount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int delCount = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                char ValueAdded = 'T';
                // The key defaults to an empty string when missing, so only the exact value "T"
                // enables the multi-type dialog below.
                RPTW1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
               

                if (PrintFlag == "Invoice")
                {
                    if (RPTW1.ToString() == "T")
                    {                        
                        frmInvoiceMultiTypeNew objType = new frmInvoiceMultiTypeNew();
                        objType.ShowDialog();
                        itemType = objType.item;
                        ReportNameInvoice = objType.ReportNameInvoice;
                        // An empty type list from the dialog ends the print here, after
                        // Delete_rpt_invoice(0) has already run above.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // In this branch only Originaldup and RPT are set. The invoice loops
                        // further down read itemType and ReportNameInvoice as the form already
                        // holds them from an earlier call. A null SelectedItem throws on the cast
                        // member access.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        RPT = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Challan, Transport and Packing Slip rows are inserted with the copy label
                    // "Original".
                    Originaldup = "Original";
                }

                for (int j = 0; j < Totalcount; j++)
                {
                    // Rate flag is an empty string by default. It becomes "False" only for Challan
                    // or Packing Slip when chkwithRate is unchecked.
                    string WithOrWithoutRate = "";
                    Int64 InvNo = Int64.Parse(ToPrintlist[j].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            WithOrWithoutRate = "False";
                        }

                    }

                    // ValueAdded is set to 'Y' or 'N' before each insert, so its initial 'T' never
                    // reaches InsertData_FromInvoice_ToRptInvoice.
                    if (ChkWithAddress.Checked)
                    {
                        ValueAdded = 'Y';
                    }
                    else
                    {
                        ValueAdded = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {

                        // One insert per type per invoice. For example, 3 checked invoices and 2
                        // chosen types give 6 insert calls.
                        for (int i = 0; i < itemType.Length; i++)
                        {
                            Originaldup = itemType[i].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvNo, Originaldup, WithOrWithoutRate, PrintFlag, ValueAdded);                                                        
                        }

                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvNo, Originaldup, WithOrWithoutRate, PrintFlag, ValueAdded);                       
                    }

                }
                // Totalcount is always non-zero here, because the zero case returned earlier.
                if (Totalcount != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer objReport = new ABM_6.Reports.Master.rptViewerCustomer();
                    objReport.ReportPath = Program.oGlobal.RptPath;
                    objReport.ParameterFieldCount = 3;
                    // This ten-slot array carries the parameters for direct printing. The viewer
                    // keeps its own item array, filled separately in the preview branches.
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        objReport.ReportName = "ChallanNew.rpt";
                        RPT = "ChallanNew.rpt";

                        // The else-if tests the exact complement, so exactly one of direct print
                        // or preview runs.
                        if (!chkPrintPreview.Checked)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RPT, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            objReport.item[0] = Program.oGlobal.MacId.ToString();
                            objReport.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objReport.ReportName = "Transport.rpt";
                        RPT = "Transport.rpt";

                        if (!chkPrintPreview.Checked)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RPT, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            objReport.item[0] = Program.oGlobal.MacId.ToString();
                            objReport.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objReport.ReportName = "ChallanNew.rpt";
                        RPT = "ChallanNew.rpt";

                        if (!chkPrintPreview.Checked)
                        {
                            // Packing Slip prints through the same ChallanNew.rpt as Challan but
                            // passes a parameter count of 2 instead of 3.
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RPT, Program.oGlobal.RptPath, 2, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            objReport.item[0] = Program.oGlobal.MacId.ToString();
                            objReport.Show();
                        }
                    }
                    else
                    {
                        // One report per name, paired by index with itemType[i] as the second
                        // parameter. This assumes both arrays have the same length; a shorter
                        // itemType throws IndexOutOfRangeException partway through the prints.
                        for (int i = 0; ReportNameInvoice.Length > i; i++)
                        {
                            // A fresh viewer is created on each pass, so each report name gets its
                            // own viewer instance rather than reusing the one created above.
                            objReport = new ABM_6.Reports.Master.rptViewerCustomer();
                            objReport.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            RPT = ReportNameInvoice[i].ToString() + ".rpt";
                            objReport.ReportPath = Program.oGlobal.RptPath;
                            objReport.ParameterFieldCount = 3;
                            if (!chkPrintPreview.Checked)
                            {
                                // The shared item array is rewritten on every pass, so item[1]
                                // holds only the current type when each direct print is sent.
                                item[0] = Program.oGlobal.MacId.ToString();
                                item[1] = itemType[i].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RPT, Program.oGlobal.RptPath, 3, item);
                            }
                            else if (chkPrintPreview.Checked)
                            {
                                objReport.item[0] = Program.oGlobal.MacId.ToString();
                                objReport.item[1] = itemType[i].ToString();
                                objReport.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Current print routine, used by btnInvoiceNew_Click. It collects checked rows that are
        /// also visible. In single-type mode it builds one-element type and report-name arrays from
        /// cmbInvoiceType. It then inserts rows for every type but prints or previews only the
        /// first report name, once.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string RPT = "";
                string RPTW1 = "";
                List<Int64> ToPrintlist = new List<Int64>();
                for (int j = 0; j < intCount; j++)
                {
                    
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        // Hidden rows are skipped even when checked, so grid filtering limits what
                        // gets printed.
                        if (dataGridView1.Rows[j].Visible)
                        {
                            // A checked visible row whose column 5 is null or "reference" stops
                            // the whole print with a warning before anything is cleared or
                            // inserted. For example, if the second checked row is such a row, the
                            // first row's id is dropped too.
                            if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() != "reference")
                            {
                            ToPrintlist.Add(Int64.Parse(dataGridView1[2, j].Value.ToString()));
                            }
                            else
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                int Totalcount = ToPrintlist.Count;
                if (Totalcount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int delCount = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                char ValueAdded = 'T';
                // The missing-key default is an empty string, so only "T" opens the multi-type
                // dialog below.
                RPTW1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");


                if (PrintFlag == "Invoice")
                {
                    if (RPTW1.ToString() == "T")
                    {                        
                        frmInvoiceMultiTypeNew objType = new frmInvoiceMultiTypeNew();
                        objType.ShowDialog();
                        itemType = objType.item;
                        ReportNameInvoice = objType.ReportNameInvoice;
                        // An empty type list from the dialog aborts the print, after the report
                        // table has already been cleared above.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        RPT = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        // In single-type mode the combo's Text becomes the only type. This keeps
                        // the loop below and the report name at 533 working without the dialog.
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { RPT.Substring(0, RPT.Length - 4) };
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int j = 0; j < Totalcount; j++)
                {
                    string WithOrWithoutRate = "";
                    Int64 InvNo = Int64.Parse(ToPrintlist[j].ToString());
                    // Rate flag is an empty string by default. It becomes "False" only for Challan
                    // or Packing Slip when chkwithRate is unchecked.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            WithOrWithoutRate = "False";
                        }

                    }
                    // ValueAdded is set to 'Y' or 'N' before every insert, so its initial 'T' is
                    // never passed on.
                    if (ChkWithAddress.Checked)
                    {
                        ValueAdded = 'Y';
                    }
                    else
                    {
                        ValueAdded = 'N';
                    }
                  
                    if (PrintFlag == "Invoice")
                    {

                        // Every chosen type is inserted for each invoice. For example, 2 invoices
                        // with 2 types make 4 inserts, yet only one report, ReportNameInvoice[0],
                        // is sent below, and no type parameter goes into item[1].
                        for (int i = 0; i < itemType.Length; i++)
                        {
                            Originaldup = itemType[i].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvNo, Originaldup, WithOrWithoutRate, PrintFlag,ValueAdded);
                        }

                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvNo, Originaldup, WithOrWithoutRate, PrintFlag, ValueAdded);
                    }

                }

                // The viewer is created up front but shown only in preview mode. Direct printing
                // goes through the static MyDirect_PrintToPrinter instead.
                ABM_6.Reports.Master.rptViewerCustomer objReport = new ABM_6.Reports.Master.rptViewerCustomer(); ;
                // Always true here, since an empty selection returned earlier.
                if (Totalcount != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        objReport.ReportName = "ChallanNew.rpt";
                        RPT = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objReport.ReportName = "Transport.rpt";
                        RPT = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objReport.ReportName = "ChallanNew.rpt";
                        RPT = "ChallanNew.rpt";
                    }
                    else
                    {
                        objReport.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        RPT = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    objReport.ReportPath = Program.oGlobal.RptPath;
                    objReport.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is read only for invoices and defaults to "F" when the key is
                        // missing.
                        objReport.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                    }
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();


                    // Direct printing uses parameter count 3 for every flag here, including
                    // Packing Slip, unlike the 2 used by Read_InvoiceData_ToPrintNew1.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RPT, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        objReport.item[0] = Program.oGlobal.MacId.ToString();
                        objReport.Show();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delegates to KeyPressValidation so the lower amount bound accepts only a decimal number.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same decimal-only key rule as txtAmountFrom.
        /// </summary>
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits and backspace (char 8) and rejects other keys by setting Handled. A dot
        /// is accepted only while the box has no dot yet. For example, typing "12" and then "."
        /// gives "12.", but a second "." is refused. The ref parameter is only read.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the whole current text, so a dot anywhere blocks further
                // dots.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    { e.Handled = true; }
                    else e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
                    { e.Handled = true; }
                    else e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid on every change to the transport filter. Unlike txtCity_TextChanged, it
        /// does not recalculate the bill total.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stores the current row index in intRow and then dispatches on the cmbPrintList text.
        /// With no current row, reading Index throws and no print runs. Several entries share a
        /// routine: "Cust Due List" and "CustWise Outstanding" both call btnInvoiceList1_Click, and
        /// "AgentWise CustList" and "Agent Summary" both call Print_AgentWiseCustSumary. Any
        /// unmatched text, including an empty one, falls through to Print_InvoiceListNew.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow objDataGridViewRow = new DataGridViewRow();
                objDataGridViewRow = dataGridView1.CurrentRow;
                intRow = objDataGridViewRow.Index;
                string sListName = cmbPrintList.Text.ToString();
                if (sListName == "Invoice")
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
                else if (sListName == "InvoiceList" || sListName == "CustomerWiseSummary" || sListName == "AgentWiseSummary")
                {
                    Print_InvoiceList();
                }
                else if (sListName == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (sListName == "Cust Due List")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (sListName == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (sListName == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (sListName == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (sListName == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (sListName == "Agent Due List")
                {
                    // The agent due list prints through the button handler, so it follows the
                    // cmbFilter customer/agent choice described there.
                    btnAgenDuelist_Click(sender, e);
                }
                else if (sListName == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (sListName == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (sListName == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (sListName == "Delivery Challan New" || sListName == "Packing Slip New")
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// For each checked invoice, builds one SMS line from a template and writes it as a CSV
        /// file. Visibility is not checked here, so filtered-out rows that are still checked are
        /// included.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            int intCount;
            string Invids;
            int selectedCount;
            Int64 Invid;
            List<ABM6_Account.Account> AcList;
            List<ABM6_Invoice.Defination.Invoice> InvoiceList;
            string MobSms;
            string SMS;
            string SendSMS;
            bool Flag;
            int i;
            string CharData;
            int CharIndex;
            int SemiCharIndex;
            string OutBoxPath;
            string FileName;
            FileStream fs;
            StreamWriter sw;

            try
            {
                intCount = dataGridView1.Rows.Count;
                Invids = "";
                selectedCount = 0;
                for (int j = 0; j < intCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        Invid = 0;
                        Invid = Int64.Parse(dataGridView1[2, j].Value.ToString());
                        // Ids are joined with trailing commas. For example, ids 5 and 9 give
                        // "5,9,", trimmed at 756 to "5,9".
                        Invids += Invid.ToString() +",";
                        selectedCount++;
                    }
                }
                if (selectedCount > 0)
                {
                    Invids = Invids.Substring(0, Invids.Length - 1);
                }
                else
                {
                    Invids = "";
                }
                AcList = new List<ABM6_Account.Account>();
                InvoiceList = new List<ABM6_Invoice.Defination.Invoice>();

                if (Invids != "")
                {
                    // AcList is filled through ref and read by the same index as InvoiceList. The
                    // call must therefore return both lists in matching order and with at least as
                    // many accounts as invoices.
                    InvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AcList, Invids);
                    for (int j = 0; j < InvoiceList.Count; j++)
                    {
                        SMS = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The company INI key SMS1 overrides the default template, and the default
                        // is used when the key is missing.
                        SendSMS = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMS);
                        // Each line starts with the account's first mobile number and a comma, so
                        // the file holds "mobile,message".
                        MobSms = AcList[j].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        // Each pass copies the text before the next '@' and then reads the token
                        // up to the next space. The tokens @Invno, @Invdate and @invamt match
                        // case-sensitively and are replaced by a value plus a space. Any other
                        // token is copied unchanged. With the default template, "Your bill no " is
                        // copied, @Invno becomes the invoice number plus a space, and the
                        // remainder " dated ..." continues, so each value ends up followed by two
                        // spaces.
                        Flag = SendSMS.Contains("@"); i = 0;
                        while (Flag) 
                        {
                            CharData = "";
                            CharIndex = SendSMS.IndexOf("@");
                            CharData = SendSMS.Substring(0, CharIndex);
                            MobSms = MobSms + CharData;
                            SendSMS = SendSMS.Substring(CharIndex);
                            // When no space follows, the token is the last part of the text. Only
                            // an exact "@Cmpname" there is replaced by Program.CmpName. A
                            // "@Cmpname" followed by more words is copied literally by the else
                            // branch.
                            SemiCharIndex = SendSMS.IndexOf(" ");
                            if (SemiCharIndex > 0)
                            {
                                CharData = SendSMS.Substring(0, SemiCharIndex);
                                if (CharData == "@Invno") { MobSms = MobSms + InvoiceList[j].InvoiceNumber__IM_InvoiceNo.ToString() + " "; SendSMS = SendSMS.Substring(SemiCharIndex); }
                                else if (CharData == "@Invdate") { MobSms = MobSms + InvoiceList[j].Date__IM_Date.ToShortDateString() + " "; SendSMS = SendSMS.Substring(SemiCharIndex); }
                                else if (CharData == "@invamt") { MobSms = MobSms + InvoiceList[j].BillAmt__IM_BillAmt.ToString() + " "; SendSMS = SendSMS.Substring(SemiCharIndex); }
                                else { MobSms = MobSms + CharData; SendSMS = SendSMS.Substring(SemiCharIndex); }

                                if (SendSMS == "@Cmpname") { SendSMS = ""; MobSms = MobSms + Program.CmpName.ToString(); }
                            }
                            else
                            {
                                if (SendSMS == "@Cmpname") { SendSMS = ""; MobSms = MobSms + Program.CmpName.ToString(); }
                                else { MobSms = MobSms + SendSMS; SendSMS = ""; }
                            }
                            // The loop stops once no '@' is left. Text that remains after the last
                            // token is added after the loop.
                            Flag = SendSMS.Contains("@");
                            
                        }
                        // Appends whatever text is left after the last token, or the whole
                        // template when it contains no '@'.
                        MobSms = MobSms + SendSMS;
                        // Folders are created under the application base directory. The Outbox
                        // folder is created only in a call that also had to create SMS, and the
                        // file itself is written directly in SMS.
                        OutBoxPath = AppDomain.CurrentDomain.BaseDirectory;
                        if (Directory.Exists(OutBoxPath + "\\SMS") == false)
                        {
                            Directory.CreateDirectory(OutBoxPath + "\\SMS");
                            if (Directory.Exists(OutBoxPath + "\\SMS\\Outbox") == false)
                            {
                                Directory.CreateDirectory(OutBoxPath + "\\SMS\\Outbox");
                            }

                        }

                        // File name is CmpCode_yyyyMMdd_HHmmss_InvNo.csv. For example, company
                        // code 3 and invoice 12 give 3_<yyyyMMdd>_<HHmmss>_12.csv. FileMode.Create
                        // overwrites a file that already has the same name.
                        FileName = OutBoxPath + "SMS\\" + Program.CmpCode.ToString() + "_" + DateTime.Now.Date.Year +
                            DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00")
                            + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00") +
                            "_" + InvoiceList[j].InvNo__IM_InvNo.ToString() + ".csv";

                        fs = new FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        sw = new StreamWriter(fs);
                        sw.WriteLine(MobSms);
                        // Closing the writer also closes the FileStream under it and flushes the
                        // line to disk.
                        sw.Close();
                    }
                    // Shown once after all files are written. Nothing is shown when no rows were
                    // checked.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The payment-days box accepts only digits and backspace, with no decimal point, unlike
        /// the amount boxes.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                { e.Handled = true; }
                else e.Handled = false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like the paid-type handler, this reloads the grid only while the form-level FilterFlag
        /// is "T".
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }

}
