/*
 * Event handlers and print helpers for an invoice list form, where the grid, filter controls and
 * checkboxes decide what is refreshed, printed or exported. Filter controls re-run
 * Fill_InviceGridView, and some do so only while FilterFlag is "T". Print paths collect bill
 * numbers from ticked grid rows, reading the tick from column 0 and the number from column 2. They
 * call Delete_rpt_invoice(0), stage each bill through an InvoiceDL insert, then send a .rpt report
 * straight to the printer or open it in rptViewerCustomer with MacId as the first parameter.
 * btnPrint_Click routes a print-list choice to one of these paths, and btnSendSMS_Click writes one
 * CSV file per selected invoice from an INI message template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.IO;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceVALVIVEL : Form
    {
        /// <summary>
        /// Refreshes the grid on a selection change only while FilterFlag is "T"; with any other
        /// FilterFlag value the grid is left as it is.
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
                // The message names the form and, through reflection, the running handler, and is
                // both shown to the user and written to the exception log; every catch in this
                // form follows the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the customer due list. cmbFilter decides whether the customer picker (type "C")
        /// or the agent picker (type "A") supplies the code, and the period's From and To dates
        /// bound the data staged by Insert_DueData_In_RptInvoiceNew before CustomerDueList.rpt
        /// opens in the viewer.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strType = "";
                long lngCode = 0;
                // The returned count is not read; the call only has to run before the due-data
                // insert below.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Only the exact text "Customer" takes the customer branch; any other filter text,
                // including an empty one, uses the agent picker's SelId.
                if (cmbFilter.Text == "Customer")
                {
                    strType = "C";
                    lngCode = alstFilter.SelId;
                }
                else
                {
                    strType = "A";
                    lngCode = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lngCode, strType, amPeriod.FromDate, amPeriod.ToDate);
                Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                frm.ReportName = "CustomerDueList.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                // Only the viewer's first parameter is filled here, with MacId.
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the paid-type choice refreshes the grid only while FilterFlag is "T";
        /// FillGV_BYBillWise reads the same combo text to decide which rows to hide.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hides or shows grid rows by the paid-type combo, comparing the text of column 29 with
        /// "C" and "I". For "UnPaid Bills", and for any choice other than "----All Bills----" and
        /// "Paid Bills", a "C" row is hidden; for "Paid Bills" an "I" row is hidden; other rows
        /// tested are shown. A row that is already hidden on entry is made visible instead and is
        /// not tested in that pass.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                int r = 0;
                // The loop stops at Rows.Count - 1, so the grid's last row is never changed here.
                for (r = 0; r < dataGridView1.Rows.Count-1; r++)
                {
                    if (dataGridView1.Rows[r].Visible)
                    {
                        // With "----All Bills----" selected, visible rows are skipped and keep
                        // their current visibility.
                        if (cmbPaidType.Text != "----All Bills----")
                        {
                            if (cmbPaidType.Text == "UnPaid Bills")
                            {
                                // If a column 29 cell holds null, ToString throws and the
                                // remaining rows are left unprocessed, with the error shown by the
                                // catch.
                                if (dataGridView1[29, r].Value.ToString() == "C")
                                {
                                    dataGridView1.Rows[r].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[r].Visible = true;
                                }
                            }
                            else if (cmbPaidType.Text == "Paid Bills")
                            {
                                if (dataGridView1[29, r].Value.ToString() == "I")
                                {
                                    dataGridView1.Rows[r].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[r].Visible = true;
                                }
                            }
                            else
                            {
                                if (dataGridView1[29, r].Value.ToString() == "C")
                                {
                                    dataGridView1.Rows[r].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[r].Visible = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[r].Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages the same due data as btnDueList, chosen the same way from cmbFilter and the
        /// period, and differs only in opening AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string strType = "";
                long lngCode = 0;
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    strType = "C";
                    lngCode = alstFilter.SelId;
                }
                else
                {
                    strType = "A";
                    lngCode = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lngCode, strType, amPeriod.FromDate, amPeriod.ToDate);
                Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                frm.ReportName = "AgentDueList.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each text change refreshes the grid with no FilterFlag check and then recomputes the
        /// bill total; a city chosen in the picker arrives here through txtCity.Text.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key pressed in the city box opens a modal city picker filled from keyword group 2.
        /// The chosen text is written to txtCity, which triggers the grid refresh in
        /// txtCity_TextChanged, and a Tab is then sent to move focus on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                AmisysItem selItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z, and the key name (for example
                // "K") seeds the picker's search text; any other key opens the picker with no
                // input text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstkeywords = new List<ABM6_Item.Keyword>();
                lstkeywords = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> objitem = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem holding its key value text and its group
                // number cast to long.
                for (int P = 0; P < lstkeywords.Count; P++)
                {
                    objitem.Add(new AmisysItem(lstkeywords[P].KeyValue__Z_KeyValue, (long)lstkeywords[P].GrpNo__Z_GrpNo));
                }
                frm.Myitems = objitem;
                // The picker is placed at an offset from the gbWork group box location and given a
                // fixed width and height.
                frm.X_Axis = this.gbWork.Location.X + 710;
                frm.Y_Axis = this.gbWork.Location.Y - 30;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                // If the picker leaves SelItem null, reading Text throws and the catch reports it,
                // leaving txtCity unchanged.
                selItem = frm.SelItem;
                txtCity.Text = selItem.Text;
                // SendKeys queues a Tab for the active window after the dialog has closed, so
                // focus moves from the city box to the next control.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Prints the ticked invoices through Read_InvoiceData_ToPrintNew, then unticks Select All
        /// and sets column 0 of every row to 0. The print method catches its own errors and returns
        /// quietly on an empty selection, so the clearing runs after every print attempt.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                // The row count is read after printing, and the clearing loop covers every row,
                // hidden ones included.
                int RowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Variant of Read_InvoiceData_ToPrintNew that takes ticked rows whether or not they are
        /// visible and builds one-element type and report arrays on the single-type path. For
        /// invoices it prints or previews one report per ReportNameInvoice entry, passing the
        /// matching itemType as the second parameter. Challan, Transport and Packing Slip each
        /// print one fixed report file.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int countrows = dataGridView1.Rows.Count;
                string strItemType = "";
                string ReportName = "";
                List<long> BillNo = new List<long>();
                DataGridViewRow CurrRow = new DataGridViewRow();
                // CurrentRow is used without a null check, so with no current row the Index read
                // throws and nothing is printed; otherwise its index is stored in intRow.
                CurrRow = dataGridView1.CurrentRow;
                intRow = CurrRow.Index;
                for (int i = 0; i < countrows; i++)
                {
                    // Column 0 is read as the row's tick and column 2 is parsed as the bill
                    // number; a non-numeric column 2 value throws and ends the print through the
                    // catch.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        BillNo.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                }
                int CusCount = BillNo.Count;
                if (CusCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The delete is reached only after at least one bill is selected and runs before
                // every insert of this print.
                int j = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice inv = new ABM6_Invoice.Defination.Invoice();
                // address is set to 'Y' or 'N' from chkWithAddress on every pass before any
                // insert, so this starting value is never passed on.
                char address = 'T';
                // An InvTypeOption value of "T" in the company INI switches invoice printing to
                // the multi-type dialog; any other returned value uses cmbInvoiceType.
                strItemType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {

                    if (strItemType.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew frmtype = new frmInvoiceMultiTypeNew();
                        frmtype.ShowDialog();
                        itemType = frmtype.item;
                        ReportNameInvoice = frmtype.ReportNameInvoice;
                        // An empty type choice stops the print before any insert has run; the
                        // dialog's item array must not be null, or reading Length throws.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {

                        // The selected item's Text is the copy type and Text2 is the report name
                        // without ".rpt". Both arrays get one element, so the print loop below
                        // treats both paths alike.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };

                    }
                }
                else
                {
                    // Challan, Transport and Packing Slip always stage the copy type "Original".
                    Originaldup = "Original";
                }
                for (int x = 0; x < CusCount; x++)
                {
                    string bl = "";
                    long Invno = long.Parse(BillNo[x].ToString());
                    // bl becomes "False" only for Challan and Packing Slip with chkwithRate
                    // unticked; in every other case it stays empty.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            bl = "False";
                        }
                    }
                    if (chkWithAddress.Checked)
                    {
                        address = 'Y';
                    }
                    else
                    {
                        address = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // Each bill is staged once per chosen type, so two bills with two types
                        // make four inserts.
                        for (int dupcnt = 0; dupcnt < itemType.Length; dupcnt++)
                        {
                            Originaldup = itemType[dupcnt].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Invno, Originaldup, bl, PrintFlag, address);
                        }
                    }
                    else
                    {

                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Invno, Originaldup, bl, PrintFlag, address);
                    }
                }
                // CusCount is at least 1 here, since a zero count returned earlier.
                if (CusCount != 0)
                {
                    Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.ParameterFieldCount = 3;
                    // param has ten slots, but only [0] is set, plus [1] for invoices.
                    string[] param = new string[10];
                    param[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, param);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            frm.item[0] = Program.oGlobal.MacId.ToString();
                            frm.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frm.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, param);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            frm.item[0] = Program.oGlobal.MacId.ToString();
                            frm.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            // Packing Slip reuses ChallanNew.rpt and differs from Challan in the
                            // count passed to MyDirect_PrintToPrinter (2 here instead of 3) and in
                            // the PrintFlag given to each insert.
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, param);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            frm.item[0] = Program.oGlobal.MacId.ToString();
                            frm.Show();
                        }
                    }
                    else
                    {
                        // One report is printed or previewed for each ReportNameInvoice entry, and
                        // itemType[c] is read in step, so itemType needs at least as many entries
                        // as ReportNameInvoice. A fresh viewer is made on each pass, so several
                        // previews can be open at once.
                        for (int c = 0; ReportNameInvoice.Length > c; c++)
                        {
                            frm = new Reports.Master.rptViewerCustomer();
                            frm.ReportName = ReportNameInvoice[c].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[c].ToString() + ".rpt";
                            frm.ReportPath = Program.oGlobal.RptPath;
                            frm.ParameterFieldCount = 3;
                            if (!chkPrintPreview.Checked)
                            {
                                param[0] = Program.oGlobal.MacId.ToString();
                                param[1] = itemType[c].ToString();
                                Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, param);
                            }
                            else if (chkPrintPreview.Checked)
                            {
                                frm.item[0] = Program.oGlobal.MacId.ToString();
                                frm.item[1] = itemType[c].ToString();
                                frm.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages the bill of every ticked, visible row and then prints or previews a single
        /// report. When InvTypeOption is "T", invoices use the multi-type dialog, staging each bill
        /// once per chosen type, and print only the first ReportNameInvoice entry. Otherwise the
        /// cmbInvoiceType selection supplies one copy type and the report name. Challan and Packing
        /// Slip share ChallanNew.rpt, Transport uses Transport.rpt, and every non-invoice print
        /// stages the copy type "Original".
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int countrows = dataGridView1.Rows.Count;
                string strItemType = "";
                string ReportName = "";
                List<long> BillNo = new List<long>();
                for (int i = 0; i < countrows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Ticked rows hidden by the grid filters are skipped, so only what the
                        // user can see gets printed.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            BillNo.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                        }
                    }
                }
                int CusCount = BillNo.Count;
                if (CusCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The delete runs only once at least one visible bill is ticked, and always before
                // the inserts of this print.
                int j = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice inv = new ABM6_Invoice.Defination.Invoice();
                char address = 'T';
                strItemType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {

                    if (strItemType.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew frmtype = new frmInvoiceMultiTypeNew();
                        frmtype.ShowDialog();
                        // itemType and ReportNameInvoice are form fields, so they keep the last
                        // dialog choice until the dialog is shown again.
                        itemType = frmtype.item;
                        ReportNameInvoice = frmtype.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {

                        // On the single-type path, the copy type and the report name are taken
                        // from cmbInvoiceType.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        // This ReportName is the one used for the invoice print below; on the
                        // multi-type path it stays empty, and the first dialog report is used
                        // instead.
                        ReportName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";

                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                for (int x = 0; x < CusCount; x++)
                {
                    string bl = "";
                    long Invno = long.Parse(BillNo[x].ToString());
                    // bl becomes "False" only for Challan and Packing Slip with chkwithRate
                    // unticked; otherwise it stays empty.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            bl = "False";
                        }
                    }
                    // The address flag is re-read from chkWithAddress for each bill, so every
                    // insert of one print gets the same value.
                    if (chkWithAddress.Checked)
                    {
                        address = 'Y';
                    }
                    else
                    {
                        address = 'N';
                    }
                    // The type loop runs only on the multi-type invoice path; otherwise each bill
                    // is staged once with Originaldup, which holds either the combo text or
                    // "Original".
                    if (PrintFlag == "Invoice" && strItemType.ToString() == "T")
                    {
                        for (int dupcnt = 0; dupcnt < itemType.Length; dupcnt++)
                        {
                            Originaldup = itemType[dupcnt].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Invno, Originaldup, bl, PrintFlag, address);
                        }
                    }
                    else
                    {

                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Invno, Originaldup, bl, PrintFlag, address);
                    }
                }
                if (CusCount != 0)
                {
                    Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frm.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // With InvTypeOption "T", choosing two types still prints one report, the
                        // first ReportNameInvoice entry, while the staged data carries both types.
                        frm.ReportName = strItemType.ToString() == "T" ? ReportNameInvoice[0].ToString() + ".rpt" : ReportName;
                        ReportName = frm.ReportName;
                    }
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is read only for invoices, with "T" as the default handed to
                        // INIRead.
                        frm.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "T");
                    }
                    string[] param = new string[10];
                    param[0] = Program.oGlobal.MacId.ToString();
                    // Direct printing passes only MacId in param[0], and the preview path sets the
                    // same value as the viewer's first item.
                    if (!chkPrintPreview.Checked)
                    {
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, param);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frm.item[0] = Program.oGlobal.MacId.ToString();
                        frm.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Both amount boxes filter typed characters through KeyPressValidation.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Always allows digits and backspace, and allows '.' only while the box has none yet, so
        /// at most one decimal point can be typed; every other key is marked handled and dropped.
        /// For example, with "12.5" in the box, '.' is blocked and '7' passes. Only typed
        /// characters are checked, so text set from code is not filtered here.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && (e.KeyChar != '.'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refreshes the grid on every text change, with no FilterFlag check and no bill total
        /// recalculation.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A new selection has no immediate effect; SelectedItem is read only when an invoice is
        /// printed on the single-type path.
        /// </summary>
        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Routes to a print by the text of the print list item, so these strings must match the
        /// combo items exactly. An unknown item does nothing. CurrentRow is read first, when the
        /// grid has one.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow CurrRow = new DataGridViewRow();
                CurrRow = dataGridView1.CurrentRow;
                // With no current row, intRow keeps its previous value.
                if (CurrRow != null)
                    intRow = CurrRow.Index;
                string strPrintlist = cmbPrintList.Text.ToString();
                if (strPrintlist == "Invoice")
                {
                    // The "Invoice" choice goes to btnPrint_Click1, not to btnInvoiceNew_Click.
                    btnPrint_Click1(sender, e);
                }
                else if (strPrintlist == "InvoiceList")
                {
                    Print_InvoiceList();
                }
                else if (strPrintlist == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (strPrintlist == "Cust Due List")
                {
                    // "Cust Due List" and "CustWise Outstanding" share this handler, as "AgentWise
                    // CustList" and "Agent Summary" share Print_AgentWiseCustSumary below.
                    btnInvoiceList1_Click(sender, e);
                }
                else if (strPrintlist == "Till Date Cust Due List")
                {
                    Print_InvoiceListNew();
                }
                else if (strPrintlist == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (strPrintlist == "Current CustOutstanding")
                {
                    Print_CurrentYearDueList();
                }
                else if (strPrintlist == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (strPrintlist == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (strPrintlist == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (strPrintlist == "Agent Due List")
                {
                    // "Agent Due List" reuses the button handler that stages due data and opens
                    // AgentDueList.rpt.
                    btnAgenDuelist_Click(sender, e);
                }
                else if (strPrintlist == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (strPrintlist == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (strPrintlist == "Agent Summary")
                {

                    Print_AgentWiseCustSumary();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one CSV file per selected invoice, holding the customer's first mobile number, a
        /// comma and a message built from the SMS1 template in the company INI. Ticked rows, hidden
        /// ones included, are joined into a comma list of bill numbers for
        /// ReadAll_SelectedCustomerNum, which also fills the account list through ref; account i is
        /// read as the one for invoice i. With nothing ticked, no file is written and no message is
        /// shown.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string BillNo = "";
                int SelCustomerCount = 0;
                for (int i = 0; i < RowCount; i++)
                { 
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long InvNo = 0;
                        InvNo = long.Parse(dataGridView1[2, i].Value.ToString());
                        // Each number is followed by a comma and the last comma is cut below, so
                        // bills 101 and 205 give "101,205".
                        BillNo = BillNo + InvNo.ToString() + ",";
                        SelCustomerCount++;
                    }
                }
                if (SelCustomerCount > 0)
                {
                   BillNo= BillNo.Substring(0, BillNo.Length - 1);
                }
                else
                {
                    BillNo = "";
                }
                List<ABM6_Account.Account> objlstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objlstinvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (BillNo != "")
                {
                    objlstinvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objlstAcc, BillNo);

                    for (int i = 0; i < objlstinvoice.Count; i++)
                    {
                        string strFormat, ReadString,strmobile;
                        bool flagover;
                        // This text is only the default handed to INIRead for key SMS1 in section
                        // SMS.
                        strFormat = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        
                        strFormat = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", strFormat);
                        strmobile = ((ABM6_Account.baseAccount)objlstAcc[i]).AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        flagover = true;
                        // Each pass copies the text up to the next '@', then reads the token up to
                        // the next space and replaces @Invno, @Invdate or @invamt with the invoice
                        // value followed by a space. The loop ends once no '@' remains. With the
                        // default template, the first pass copies "Your bill no ", replaces @Invno
                        // and leaves " dated @Invdate ..." for the next pass.
                        for(int c=0;flagover;c++)
                        {
                            ReadString = "";
                            // If the template has no '@' at all, the whole text is copied as it is.
                            int index = strFormat.IndexOf("@");
                            if (index < 0) index = strFormat.Length;
                            ReadString = strFormat.Substring(0, index);
                            strmobile += ReadString;
                            strFormat = strFormat.Substring(index);
                            int Index1 = strFormat.IndexOf(" ");
                            // An unknown token followed by a space is copied as it is.
                            if (Index1 > 0)
                            {
                                ReadString = strFormat.Substring(0, Index1);
                                if (ReadString == "@Invno")
                                {
                                    strmobile = strmobile + objlstinvoice[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    strFormat = strFormat.Substring(Index1);
                                }
                                else if (ReadString == "@Invdate")
                                {
                                    strmobile += objlstinvoice[i].Date__IM_Date.ToShortDateString() + " ";
                                    strFormat = strFormat.Substring(Index1);
                                }
                                else if (ReadString == "@invamt")
                                {
                                    strmobile = strmobile + objlstinvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    strFormat = strFormat.Substring(Index1);
                                }
                                else
                                {
                                    strmobile += ReadString;
                                    strFormat = strFormat.Substring(Index1);
                                }
                                // @Cmpname is replaced only when it is exactly the remaining text,
                                // so it works only as the template's last token; anywhere else it
                                // is copied as written.
                                if (strFormat == "@Cmpname")
                                {
                                    strFormat = "";
                                    strmobile +=  Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // With no space left, the rest is either a trailing @Cmpname,
                                // which becomes the company name, or plain text copied whole;
                                // either way strFormat is emptied, which ends the loop.
                                if (strFormat == "@Cmpname")
                                {
                                    strFormat = "";
                                    strmobile += Program.CmpName.ToString() ;
                                }
                                else
                                {
                                    strmobile += strFormat;
                                    strFormat = "";
                                }
                            }
                           
                            flagover = strFormat.Contains("@");
                        }
                       
                
                        // Files go under an SMS folder in the application base directory, which is
                        // created on first use.
                        string sourcePath = AppDomain.CurrentDomain.BaseDirectory;
                        
                        if (!Directory.Exists(sourcePath + "\\SMS"))
                        {
                            Directory.CreateDirectory(sourcePath + "\\SMS");
                            if (!Directory.Exists(sourcePath + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(sourcePath + "\\SMS\\Outbox");
                            }
                        }
                        // The stamp is a four-digit year, two-digit month and day, an underscore,
                        // then two-digit hour, minute and second, so files written in the same
                        // second differ only by company code and invoice number.
                        string FileNAme = DateTime.Now.Date.Year +
                       DateTime.Now.Date.Month.ToString("00") +
                       DateTime.Now.Date.Day.ToString("00") + "_"
                       + DateTime.Now.Hour.ToString("00") +
                       DateTime.Now.Minute.ToString("00") +
                       DateTime.Now.Second.ToString("00");
                        string fileName =  sourcePath +"SMS\\"+ Program.CmpCode.ToString()+"_"+FileNAme + "_" +
                                                      objlstinvoice[i].InvNo__IM_InvNo.ToString() + ".csv";
                        // FileMode.Create replaces an existing file of the same name, so the same
                        // invoice sent twice within one second keeps only the last write.
                        System.IO.FileStream f = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                        System.IO.StreamWriter sw = new StreamWriter(f);  
                        sw.WriteLine(strmobile);
                        // Closing the writer also closes the FileStream, releasing the file before
                        // the next invoice.
                        sw.Close();
                     }
                    // One success message covers all invoices and is shown after the loop, even if
                    // the data call returned none.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only digits and backspace are accepted, so neither a decimal point nor a sign can be
        /// typed; unlike the amount boxes, this handler has no catch.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like the other filter combos, refreshes the grid only while FilterFlag is "T".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
